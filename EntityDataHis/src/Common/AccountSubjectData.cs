/*
 * Defines a DataSet with one table, T_ACCOUNTSUBJECT, whose eight columns are named by the
 * constants below and built by BuildDataTables when the public constructor runs. ID is the single
 * primary key column. The serialization constructor leaves table creation to the base DataSet,
 * which restores the table from the serialized data.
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
    public class AccountSubjectData : System.Data.DataSet {
        
        /// <summary>
        /// ID is both a column and the sole primary key, so each row needs a distinct, non-null ID.
        /// PARENTID is an ordinary column; no relation or constraint ties it to ID.
        /// </summary>
        public const string T_ACCOUNTSUBJECT_ID = "ID";
        
        public const string T_ACCOUNTSUBJECT_PARENTID = "PARENTID";
        
        public const string T_ACCOUNTSUBJECT_SUBJECT = "SUBJECT";
        
        public const string T_ACCOUNTSUBJECT_CODENO = "CODENO";
        
        public const string T_ACCOUNTSUBJECT_SPELLNO = "SPELLNO";
        
        public const string T_ACCOUNTSUBJECT_STROKENO = "STROKENO";
        
        public const string T_ACCOUNTSUBJECT_CUSTOMNO = "CUSTOMNO";
        
        public const string T_ACCOUNTSUBJECT_HASCHILD = "HASCHILD";
        
        private DataTable table;
        
        private DataColumn col;
        
        private ArrayList list;
        
        private AccountSubjectData(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
        
        public AccountSubjectData() {
            // Tables is empty until this runs, so rows cannot be added before construction
            // completes.
            BuildDataTables();
        }
        
        private void BuildDataTables() {
            this.table = new System.Data.DataTable("T_ACCOUNTSUBJECT");
            this.table.Columns.Add(T_ACCOUNTSUBJECT_ID, typeof(string));
            this.table.Columns.Add(T_ACCOUNTSUBJECT_PARENTID, typeof(string));
            this.table.Columns.Add(T_ACCOUNTSUBJECT_SUBJECT, typeof(string));
            this.table.Columns.Add(T_ACCOUNTSUBJECT_CODENO, typeof(string));
            this.table.Columns.Add(T_ACCOUNTSUBJECT_SPELLNO, typeof(string));
            this.table.Columns.Add(T_ACCOUNTSUBJECT_STROKENO, typeof(string));
            this.table.Columns.Add(T_ACCOUNTSUBJECT_CUSTOMNO, typeof(string));
            // HASCHILD is the only non-string column and is stored as decimal.
            this.table.Columns.Add(T_ACCOUNTSUBJECT_HASCHILD, typeof(decimal));
            this.list = new ArrayList();
            this.col = this.table.Columns[T_ACCOUNTSUBJECT_ID];
            this.list.Add(this.col);
            // With a one-column key, Rows.Find takes just the ID value, and adding a duplicate ID
            // raises a ConstraintException.
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
