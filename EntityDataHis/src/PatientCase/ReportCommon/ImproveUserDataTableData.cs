/*
 * Builds a typed DataSet with one table, R_IMPROVEUSERDATATABLE, of thirteen columns named by the
 * constants below. The columns are text, integer marks and counts, and one DateTime. Callers
 * create it with the public constructor, which adds the columns and a three-column primary key,
 * then fill rows using the constants as column names. A deserialized instance skips
 * BuildDataTables and gets its table from the base DataSet serialization.
 */
namespace EntityData.His.PatientCase.ReportCommon {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class ImproveUserDataTableData : DataSet {
        /// <summary>
        /// Each constant's value is the column name used by row indexers, as in
        /// row[R_IMPROVEUSERDATATABLE_FIELDID]. Changing a value renames the column, and lookups by
        /// the old name then fail.
        /// </summary>
        public const string R_IMPROVEUSERDATATABLE_REPORTID = "REPORTID";
        public const string R_IMPROVEUSERDATATABLE_FIELDID = "FIELDID";
        public const string R_IMPROVEUSERDATATABLE_FIELDIDRESULT = "FIELDIDRESULT";
        public const string R_IMPROVEUSERDATATABLE_ISTRANSITIONCOLUMNMARK = "ISTRANSITIONCOLUMNMARK";
        public const string R_IMPROVEUSERDATATABLE_DATEMARK = "DATEMARK";
        public const string R_IMPROVEUSERDATATABLE_OPERATOR = "OPERATOR";
        public const string R_IMPROVEUSERDATATABLE_OPERATIONDATETIME = "OPERATIONDATETIME";
        public const string R_IMPROVEUSERDATATABLE_REMARK = "REMARK";
        public const string R_IMPROVEUSERDATATABLE_RECORDSERIALNUMBER = "RECORDSERIALNUMBER";
        public const string R_IMPROVEUSERDATATABLE_USERDATAID = "USERDATAID";
        public const string R_IMPROVEUSERDATATABLE_REPORTKIND_MONTH = "REPORTKIND_MONTH";
        public const string R_IMPROVEUSERDATATABLE_REPORTKIND_QUARTER = "REPORTKIND_QUARTER";
        public const string R_IMPROVEUSERDATATABLE_REPORTKIND_ANNUAL = "REPORTKIND_ANNUAL";
        /// <summary>
        /// Scratch fields written only in BuildDataTables. col holds whichever column was fetched
        /// last, and list collects the key columns before they become an array.
        /// </summary>
        DataTable table;
        DataColumn col;
        ArrayList list;
        ImproveUserDataTableData(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
        public ImproveUserDataTableData() {
            this.BuildDataTables();
        }
        void BuildDataTables() {
            this.table = new DataTable("R_IMPROVEUSERDATATABLE");
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_REPORTID, typeof(string));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_FIELDID, typeof(string));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_FIELDIDRESULT, typeof(string));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_ISTRANSITIONCOLUMNMARK, typeof(int));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_DATEMARK, typeof(int));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_OPERATOR, typeof(string));
            // Cells in this and every other column hold DBNull until a value is assigned, so
            // readers must check IsNull before casting.
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_OPERATIONDATETIME, typeof(DateTime));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_REMARK, typeof(string));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_RECORDSERIALNUMBER, typeof(string));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_USERDATAID, typeof(int));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_REPORTKIND_MONTH, typeof(int));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_REPORTKIND_QUARTER, typeof(int));
            this.table.Columns.Add(R_IMPROVEUSERDATATABLE_REPORTKIND_ANNUAL, typeof(int));
            // Setting PrimaryKey makes REPORTID, FIELDID and USERDATAID non-null and unique
            // together. For example, two rows with REPORTID "R1" and FIELDID "F1" can both exist
            // only if USERDATAID differs, such as 1 and 2. Rows.Find expects the three values in
            // this order.
            this.list = new ArrayList();
            this.col = this.table.Columns[R_IMPROVEUSERDATATABLE_REPORTID];
            this.list.Add(this.col);
            this.col = this.table.Columns[R_IMPROVEUSERDATATABLE_FIELDID];
            this.list.Add(this.col);
            this.col = this.table.Columns[R_IMPROVEUSERDATATABLE_USERDATAID];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
