/*
 * Defines a DataSet with a single table, T_PRODUCTAREA, whose six columns all hold strings and
 * whose primary key is PRODUCTAREAID. The public constructor builds the schema once.
 * Deserialization goes through the base DataSet constructor and does not rebuild it.
 */
namespace EntityData.His.Common
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class ProductareaData : DataSet
    {
        public const string T_PRODUCTAREA_PRODUCTAREAID = "PRODUCTAREAID";
        public const string T_PRODUCTAREA_PRODUCTAREA = "PRODUCTAREA";
        public const string T_PRODUCTAREA_CODENO = "CODENO";
        public const string T_PRODUCTAREA_SPEELNO = "SPEELNO";
        public const string T_PRODUCTAREA_CUSTOMNO = "CUSTOMNO";
        public const string T_PRODUCTAREA_STROKENO = "STROKENO";

        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        private ProductareaData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ProductareaData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("T_PRODUCTAREA");
            this.table.Columns.Add(T_PRODUCTAREA_PRODUCTAREAID, typeof(string));
            this.table.Columns.Add(T_PRODUCTAREA_PRODUCTAREA, typeof(string));
            this.table.Columns.Add(T_PRODUCTAREA_CODENO, typeof(string));
            this.table.Columns.Add(T_PRODUCTAREA_SPEELNO, typeof(string));
            this.table.Columns.Add(T_PRODUCTAREA_CUSTOMNO, typeof(string));
            this.table.Columns.Add(T_PRODUCTAREA_STROKENO, typeof(string));

            // The list gathers the key columns in order and is converted to the DataColumn[] that
            // PrimaryKey needs. Here it holds only PRODUCTAREAID, which is looked up after that
            // column has been added.
            this.list = new ArrayList();
            this.col = this.table.Columns[T_PRODUCTAREA_PRODUCTAREAID];
            this.list.Add(this.col);
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            // The table is added last, once its columns and key are set, and its name must not
            // already exist in this DataSet.
            this.Tables.Add(this.table);
        }
    }
}
