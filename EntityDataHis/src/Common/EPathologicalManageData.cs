/*
 * Defines a DataSet holding one table, E_PATHOLOGICALMANAGE, whose columns are named by the
 * constants below and created by BuildDataTables when the public constructor runs. The table first
 * adds the handling columns: lend, give back, lost, find and copy, each paired with an operator
 * column and a DateTime. A block of patient detail columns follows. Once every column exists, a
 * four-column primary key over INHOSID, CURRENTINHOSMARK, OPERATECHECKNO and OPERATETYPE is set,
 * and the table is added to Tables. The serialization constructor leaves the schema to the base
 * DataSet.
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
    public class EPathologicalManageData : System.Data.DataSet {
        
        /// <summary>
        /// Constant values are the actual column names; the four key constants must match the names
        /// looked up at the end of BuildDataTables.
        /// </summary>
        public const string E_PATHOLOGICALMANAGE_INHOSID = "INHOSID";
        
        public const string E_PATHOLOGICALMANAGE_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        
        public const string E_PATHOLOGICALMANAGE_CASENUMBER = "CASENUMBER";
        
        public const string E_PATHOLOGICALMANAGE_LENDOPERATORID = "LENDOPERATORID";
        
        public const string E_PATHOLOGICALMANAGE_LENDTIME = "LENDTIME";
        
        public const string E_PATHOLOGICALMANAGE_GIVEBACKOPERATOR = "GIVEBACKOPERATOR";
        
        public const string E_PATHOLOGICALMANAGE_GIVEBACKTIME = "GIVEBACKTIME";
        
        public const string E_PATHOLOGICALMANAGE_LOSTOPERATORID = "LOSTOPERATORID";
        
        public const string E_PATHOLOGICALMANAGE_LOSTTIME = "LOSTTIME";
        
        public const string E_PATHOLOGICALMANAGE_LOSTCAUSE = "LOSTCAUSE";
        
        public const string E_PATHOLOGICALMANAGE_FINDOPERATORID = "FINDOPERATORID";
        
        public const string E_PATHOLOGICALMANAGE_FINDTIME = "FINDTIME";
        
        public const string E_PATHOLOGICALMANAGE_OPERATECHECKNO = "OPERATECHECKNO";
        
        public const string E_PATHOLOGICALMANAGE_OPERATETYPE = "OPERATETYPE";
        
        public const string E_PATHOLOGICALMANAGE_LENDPURPOSE = "LENDPURPOSE";
        
        public const string E_PATHOLOGICALMANAGE_COPYPURPOSE = "COPYPURPOSE";
        
        public const string E_PATHOLOGICALMANAGE_COPYOPERATORID = "COPYOPERATORID";
        
        public const string E_PATHOLOGICALMANAGE_COPYTIME = "COPYTIME";
        
        public const string E_PATHOLOGICALMANAGE_MARK = "MARK";
        
        public const string E_PATHOLOGICALMANAGE_OPERATORID = "OPERATORID";

        public const string E_PATHOLOGICALMANAGE_LoanDays = "LOANDAYS";

        public const string E_PATHOLOGICALMANAGE_ISTURE = "ISTURE";

        public const string E_PATHOLOGICALMANAGE_PATIENTNAME = "PATIENTNAME";
        public const string E_PATHOLOGICALMANAGE_SEX = "SEX";
        public const string E_PATHOLOGICALMANAGE_AGE = "AGE";
        public const string E_PATHOLOGICALMANAGE_REGISTEREDADDRESS = "REGISTEREDADDRESS";
        public const string E_PATHOLOGICALMANAGE_TELEPHONE = "TELEPHONE";
        public const string E_PATHOLOGICALMANAGE_COMEHOSDOCTOR = "COMEHOSDOCTOR";
        public const string E_PATHOLOGICALMANAGE_INHOSDATE = "INHOSDATE";
        public const string E_PATHOLOGICALMANAGE_OUTHOSDATE = "OUTHOSDATE";
        public const string E_PATHOLOGICALMANAGE_OUTHOSOFFICE = "OUTHOSOFFICE";
        public const string E_PATHOLOGICALMANAGE_OUTHOSDIAGNOSE = "OUTHOSDIAGNOSE";
        public const string E_PATHOLOGICALMANAGE_INHOSTIMES = "INHOSTIMES";
        public const string E_PATHOLOGICALMANAGE_LOSTOPERATORNAME = "LOSTOPERATORNAME";

        private DataTable table;

        private DataColumn col;

        private ArrayList list;
        
        /// <summary>
        /// Deserialization path: the base DataSet rebuilds its tables from the stream and
        /// BuildDataTables is not called, so table, col and list stay null on such instances.
        /// </summary>
        private EPathologicalManageData(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
        
        public EPathologicalManageData() {
            // Until this runs, Tables is empty and the key columns do not exist.
            BuildDataTables();
        }
        
        private void BuildDataTables() {
            this.table = new System.Data.DataTable("E_PATHOLOGICALMANAGE");
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_INHOSID, typeof(string));
            // CURRENTINHOSMARK, OPERATECHECKNO and OPERATETYPE are int and all belong to the key,
            // so rows must supply integers for them, not strings.
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_CASENUMBER, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_LENDOPERATORID, typeof(string));
            // Each handling step pairs an operator column with a DateTime column; in a new row
            // these times are DBNull until they are set.
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_LENDTIME, typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_GIVEBACKOPERATOR, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_GIVEBACKTIME, typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_LOSTOPERATORID, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_LOSTTIME, typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_LOSTCAUSE, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_FINDOPERATORID, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_FINDTIME, typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_OPERATECHECKNO, typeof(int));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_OPERATETYPE, typeof(int));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_LENDPURPOSE, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_COPYPURPOSE, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_COPYOPERATORID, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_COPYTIME, typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_MARK, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_OPERATORID, typeof(string));
            // ISTURE is the only bool column in the table.
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_ISTURE, typeof(bool));
            ///病患者


            this.table.Columns.Add(E_PATHOLOGICALMANAGE_PATIENTNAME, typeof(string));
            // None of the patient detail columns are in the key, so they may be DBNull and may
            // repeat across rows.
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_SEX, typeof(string));
            // AGE is stored as text, so sorting on this column orders values by character, for
            // example "10" before "9".
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_AGE, typeof(string));
            
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_REGISTEREDADDRESS, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_TELEPHONE, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_COMEHOSDOCTOR, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_INHOSDATE, typeof(DateTime));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_OUTHOSDATE, typeof(DateTime));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_OUTHOSOFFICE, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_OUTHOSDIAGNOSE, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_INHOSTIMES, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICALMANAGE_LOSTOPERATORNAME, typeof(string));

            
            // The order in which columns are added to list becomes the order of PrimaryKey, which
            // is also the order Rows.Find expects its values in.
            this.list = new ArrayList();
            this.col = this.table.Columns[E_PATHOLOGICALMANAGE_INHOSID];
            this.list.Add(this.col);
            this.col = this.table.Columns[E_PATHOLOGICALMANAGE_CURRENTINHOSMARK];
            this.list.Add(this.col);
            this.col = this.table.Columns[E_PATHOLOGICALMANAGE_OPERATECHECKNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[E_PATHOLOGICALMANAGE_OPERATETYPE];
            this.list.Add(this.col);
            // Example: rows keyed (A, 1, 1, 2) and (A, 1, 2, 2) coexist because OPERATECHECKNO
            // differs, while a second (A, 1, 1, 2) raises a ConstraintException. All four key
            // columns also become non-nullable.
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            // Registering the table last means Tables stays empty until every column and the key
            // are in place.
            this.Tables.Add(this.table);
        }
    }
}
