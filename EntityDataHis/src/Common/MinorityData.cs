/*
 * Defines a DataSet with one table, T_MINORITY, of six string columns keyed on MINORITYID. The
 * public constructor builds the schema, and the serialization constructor relies on the DataSet
 * base to rebuild it from serialized data.
 */
namespace EntityData.His.Common
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class MinorityData : DataSet
    {
        public const string T_MINORITY_MINORITYID = "MINORITYID";
        public const string T_MINORITY_CODENO = "CODENO";
        public const string T_MINORITY_SPEELNO = "SPEELNO";
        public const string T_MINORITY_CUSTOMNO = "CUSTOMNO";
        public const string T_MINORITY_STROKENO = "STROKENO";
        public const string T_MINORITY_MINORITY = "MINORITY";
        /// <summary>
        /// Equals the literal table name used in BuildDataTables, but the two are not linked, so
        /// renaming the table means changing both.
        /// </summary>
        public const string _TABLE_NAME = "T_MINORITY";

        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        private MinorityData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public MinorityData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("T_MINORITY");
            this.table.Columns.Add(T_MINORITY_MINORITYID, typeof(string));
            this.table.Columns.Add(T_MINORITY_CODENO, typeof(string));
            this.table.Columns.Add(T_MINORITY_SPEELNO, typeof(string));
            this.table.Columns.Add(T_MINORITY_CUSTOMNO, typeof(string));
            this.table.Columns.Add(T_MINORITY_STROKENO, typeof(string));
            this.table.Columns.Add(T_MINORITY_MINORITY, typeof(string));

            this.list = new ArrayList();
            this.col = this.table.Columns[T_MINORITY_MINORITYID];
            this.list.Add(this.col);
            // Setting the key makes MINORITYID unique and non-null. A row added with an existing
            // MINORITYID throws, and Rows.Find takes a single MINORITYID value.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            this.Tables.Add(this.table);
        }
    }
}
