/*
 * Defines a DataSet with one table, T_METHODS, whose six columns all hold strings and whose
 * primary key is MID. The public constructor builds this schema through BuildDataTables. The
 * serialization constructor instead leaves the DataSet base to restore tables and rows from the
 * serialized data.
 */
namespace EntityData.His.Common
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class MethodsData : DataSet
    {
        public const string T_METHODS_MID = "MID";
        public const string T_METHODS_MNAME = "MNAME";
        public const string T_METHODS_COMMENTARY = "COMMENTARY";
        public const string T_METHODS_DETAIL = "DETAIL";
        public const string T_METHODS_VALUETYPE = "VALUETYPE";
        public const string T_METHODS_METHODTYPE = "METHODTYPE";

        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// Does not call BuildDataTables, so table, col and list stay null on this path. The schema
        /// comes only from the serialized stream.
        /// </summary>
        private MethodsData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public MethodsData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("T_METHODS");
            this.table.Columns.Add(T_METHODS_MID, typeof(string));
            this.table.Columns.Add(T_METHODS_MNAME, typeof(string));
            this.table.Columns.Add(T_METHODS_COMMENTARY, typeof(string));
            this.table.Columns.Add(T_METHODS_DETAIL, typeof(string));
            this.table.Columns.Add(T_METHODS_VALUETYPE, typeof(string));
            this.table.Columns.Add(T_METHODS_METHODTYPE, typeof(string));

            this.list = new ArrayList();
            this.col = this.table.Columns[T_METHODS_MID];
            this.list.Add(this.col);
            // ToArray with a type argument returns a real DataColumn[], so the cast succeeds. The
            // key makes MID unique and non-null, so adding a second row with an existing MID
            // throws.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            this.Tables.Add(this.table);
        }
    }
}
