/*
 * Defines a one-table DataSet for E_PATHOLOGICAL_INSTORAGE rows and exposes its twelve column
 * names as constants. The public constructor builds the table schema. The private serialization
 * constructor lets the DataSet be restored from serialized data without rebuilding it. Because it
 * is private, a subclass can't chain to it.
 */
namespace EntityData.His.Common {
    using System;
    using System.Data;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// DataSet holding the E_PATHOLOGICAL_INSTORAGE table, one row per case file put in storage.
    /// It has no primary key: the DAOs drop repeated INHOSID and CURRENTINHOSMARK pairs themselves.
    /// </summary>
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class EPathologicalInstorageData : System.Data.DataSet {
        
        public const string E_PATHOLOGICAL_INSTORAGE_INHOSID = "INHOSID";
        
        public const string E_PATHOLOGICAL_INSTORAGE_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        
        public const string E_PATHOLOGICAL_INSTORAGE_CASENUMBER = "CASENUMBER";
        
        public const string E_PATHOLOGICAL_INSTORAGE_ARCHIVES = "ARCHIVES";
        
        public const string E_PATHOLOGICAL_INSTORAGE_FRAME = "FRAME";
        
        public const string E_PATHOLOGICAL_INSTORAGE_SURFACE = "SURFACE";
        
        public const string E_PATHOLOGICAL_INSTORAGE_FLOOR = "FLOOR";
        
        public const string E_PATHOLOGICAL_INSTORAGE_INSTORAGEOPTIME = "INSTORAGEOPTIME";
        
        public const string E_PATHOLOGICAL_INSTORAGE_INSTORAGEOPID = "INSTORAGEOPID";
        
        public const string E_PATHOLOGICAL_INSTORAGE_INSTORAGEOPSHOW = "INSTORAGEOPSHOW";
        
        public const string E_PATHOLOGICAL_INSTORAGE_MARK = "MARK";
        
        public const string E_PATHOLOGICAL_INSTORAGE_STORAGEMARK = "STORAGEMARK";
        
        /// <summary>
        /// Filled only by BuildDataTables, so it is null in an instance restored by
        /// deserialization; use Tables to reach the table there.
        /// </summary>
        private DataTable table;
        
        private EPathologicalInstorageData(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
        
        public EPathologicalInstorageData() {
            BuildDataTables();
        }
        
        private void BuildDataTables() {
            this.table = new System.Data.DataTable("E_PATHOLOGICAL_INSTORAGE");
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_INHOSID, typeof(string));
            // CURRENTINHOSMARK and STORAGEMARK are int columns; setting a value that can't convert
            // to int, such as "A", throws when the row field is assigned.
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_CASENUMBER, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_ARCHIVES, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_FRAME, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_SURFACE, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_FLOOR, typeof(string));
            // INSTORAGEOPTIME is the only DateTime column; apart from the two int columns, every
            // other column holds text.
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_INSTORAGEOPTIME, typeof(System.DateTime));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_INSTORAGEOPID, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_INSTORAGEOPSHOW, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_MARK, typeof(string));
            this.table.Columns.Add(E_PATHOLOGICAL_INSTORAGE_STORAGEMARK, typeof(int));
            // Column ordinals follow this Add order, so INHOSID is 0 and STORAGEMARK is 11;
            // reordering the Adds breaks code that reads columns by index.
            this.Tables.Add(this.table);
        }
    }
}
