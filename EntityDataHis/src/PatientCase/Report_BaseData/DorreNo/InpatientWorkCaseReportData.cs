/*
 * Supplies a typed DataSet with one table, R_INPATIENTWORKCASEREPORT, of twelve columns named by
 * the constants: two office columns, a registration time, an operator and eight integer count
 * columns. The public constructor builds the schema and keys each row by OFFICEID and
 * REGISTERDATETIME together. Its serialization constructor is public and hands restoration to the
 * base DataSet.
 */
namespace EntityData.His.PatientCase.Report_BaseData.DorreNo {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class InpatientWorkCaseReportData : DataSet {
      public const string R_INPATIENTWORKCASEREPORT_OFFICEID = "OFFICEID";
      public const string R_INPATIENTWORKCASEREPORT_REGISTERDATETIME = "REGISTERDATETIME";
      public const string R_INPATIENTWORKCASEREPORT_OPERATOR = "OPERATOR";
      public const string R_INPATIENTWORKCASEREPORT_RUYUAN = "RUYUAN";
      public const string R_INPATIENTWORKCASEREPORT_SIWANG = "SIWANG";
      public const string R_INPATIENTWORKCASEREPORT_SHIJIKAICHUANG = "SHIJIKAICHUANG";
      public const string R_INPATIENTWORKCASEREPORT_SHIJIYONGCHUANG = "SHIJIYONGCHUANG";
      public const string R_INPATIENTWORKCASEREPORT_SHOUSHU = "SHOUSHU";
      public const string R_INPATIENTWORKCASEREPORT_MAZUI = "MAZUI";
      public const string R_INPATIENTWORKCASEREPORT_PEIRENSHU = "PEIRENSHU";
      public const string R_INPATIENTWORKCASEREPORT_WEIZHONG = "WEIZHONG";
      public const string R_INPATIENTWORKCASEREPORT_OFFICE = "OFFICE";
      DataTable table;
      DataColumn col;
      ArrayList list;
        public InpatientWorkCaseReportData() {
            this.BuildDataTables();
        }
        /// <summary>
        /// Public, so outside code may call it with SerializationInfo as well. It does not run
        /// BuildDataTables, so table, col and list remain null.
        /// </summary>
        public InpatientWorkCaseReportData(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
        void BuildDataTables() {
            this.table = new DataTable("R_INPATIENTWORKCASEREPORT");
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_OFFICEID, typeof(string));
            // Part of the key and compared as an exact DateTime. For the same OFFICEID, 08:00:00
            // and 08:00:00.001 are two distinct rows, while repeating both values throws
            // ConstraintException.
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_REGISTERDATETIME, typeof(DateTime));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_OPERATOR, typeof(string));
            // These eight int columns hold DBNull until set, so a row added with only the key
            // filled reads back DBNull here rather than 0.
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_RUYUAN, typeof(int));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_SIWANG, typeof(int));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_SHIJIKAICHUANG, typeof(int));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_SHIJIYONGCHUANG, typeof(int));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_SHOUSHU, typeof(int));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_MAZUI, typeof(int));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_PEIRENSHU, typeof(int));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_WEIZHONG, typeof(int));
            this.table.Columns.Add(R_INPATIENTWORKCASEREPORT_OFFICE, typeof(string));
            // The key column order is OFFICEID then REGISTERDATETIME, which is the order Rows.Find
            // expects in its object array.
            this.list = new ArrayList();
            this.col = this.table.Columns[R_INPATIENTWORKCASEREPORT_OFFICEID];
            this.list.Add(this.col);
            this.col = this.table.Columns[R_INPATIENTWORKCASEREPORT_REGISTERDATETIME];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
