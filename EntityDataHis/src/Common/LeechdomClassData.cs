/*
 * Builds a DataSet that holds a single table, T_LEECHDOM_CLASS, with six string columns keyed on
 * LEECHDOMCLASSNO. The public constructor creates the schema through BuildDataTables. The
 * serialization constructor lets the DataSet base restore the tables from the stream and leaves
 * the private fields unset. The constants hold the column names, so callers can index rows without
 * literal strings.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
    /// <summary> 
    ///  Represents an in-memory cache of data. 
    /// </summary> 
    [Serializable]
    [System.ComponentModel.DesignerCategory("Code")]
    public class LeechdomClassData : DataSet
    {
        public const string T_LEECHDOM_CLASS_LEECHDOMCLASSNO = "LEECHDOMCLASSNO";
        public const string T_LEECHDOM_CLASS_LEECHDOMCLASS = "LEECHDOMCLASS";
        public const string T_LEECHDOM_CLASS_CODENO = "CODENO";
        public const string T_LEECHDOM_CLASS_SPELLNO = "SPELLNO";
        public const string T_LEECHDOM_CLASS_CUSTOMNO = "CUSTOMNO";
        public const string T_LEECHDOM_CLASS_STROKENO = "STROKENO";

        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// Runs only during deserialization, when the schema comes from the serialized data; table,
        /// col and list stay null in an instance made this way.
        /// </summary>
        private LeechdomClassData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public LeechdomClassData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("T_LEECHDOM_CLASS");

            this.table.Columns.Add(T_LEECHDOM_CLASS_LEECHDOMCLASSNO, typeof(string));
            this.table.Columns.Add(T_LEECHDOM_CLASS_LEECHDOMCLASS, typeof(string));
            this.table.Columns.Add(T_LEECHDOM_CLASS_CODENO, typeof(string));
            this.table.Columns.Add(T_LEECHDOM_CLASS_SPELLNO, typeof(string));
            this.table.Columns.Add(T_LEECHDOM_CLASS_CUSTOMNO, typeof(string));
            this.table.Columns.Add(T_LEECHDOM_CLASS_STROKENO, typeof(string));

            this.list = new ArrayList();
            this.col = this.table.Columns[T_LEECHDOM_CLASS_LEECHDOMCLASSNO];
            this.list.Add(this.col);

            // Setting the key makes LEECHDOMCLASSNO unique and non-null, so adding a second row
            // with the same value throws a ConstraintException.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));

            this.Tables.Add(this.table);
        }

    }
}
