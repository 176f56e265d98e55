/*
 * Declares a typed DataSet whose only table, R_SELFDESCRIPTIONTABLE, has eight columns named by
 * the constants below and is keyed on REPORTID alone. The public constructor builds that schema.
 * The serialization constructor relies on the base DataSet to restore it.
 */
namespace EntityData.His.PatientCase.ReportCommon {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class SelfDescriptionTableData : DataSet {
      public const string R_SELFDESCRIPTIONTABLE_REPORTID = "REPORTID";
      public const string R_SELFDESCRIPTIONTABLE_REPORTNAME = "REPORTNAME";
      public const string R_SELFDESCRIPTIONTABLE_REPORTCHINESENAME = "REPORTCHINESENAME";
      public const string R_SELFDESCRIPTIONTABLE_ISFIXEDDATA = "ISFIXEDDATA";
      public const string R_SELFDESCRIPTIONTABLE_REPORTDATAUNIT = "REPORTDATAUNIT";
      public const string R_SELFDESCRIPTIONTABLE_OPERATOR = "OPERATOR";
      public const string R_SELFDESCRIPTIONTABLE_DATE = "DATE";
      public const string R_SELFDESCRIPTIONTABLE_REFLECTIONCLASSNAME = "REFLECTIONCLASSNAME";
      DataTable table;
      DataColumn col;
      ArrayList list;
      /// <summary>
      /// Leaves table, col and list null, since only BuildDataTables assigns them; the restored
      /// table is available through Tables.
      /// </summary>
      SelfDescriptionTableData(SerializationInfo info, StreamingContext context) : 
          base(info, context) {
      }
        public SelfDescriptionTableData() {
            this.BuildDataTables();
        }
        void BuildDataTables() {
            this.table = new DataTable("R_SELFDESCRIPTIONTABLE");
            this.table.Columns.Add(R_SELFDESCRIPTIONTABLE_REPORTID, typeof(string));
            this.table.Columns.Add(R_SELFDESCRIPTIONTABLE_REPORTNAME, typeof(string));
            this.table.Columns.Add(R_SELFDESCRIPTIONTABLE_REPORTCHINESENAME, typeof(string));
            this.table.Columns.Add(R_SELFDESCRIPTIONTABLE_ISFIXEDDATA, typeof(int));
            this.table.Columns.Add(R_SELFDESCRIPTIONTABLE_REPORTDATAUNIT, typeof(int));
            this.table.Columns.Add(R_SELFDESCRIPTIONTABLE_OPERATOR, typeof(string));
            this.table.Columns.Add(R_SELFDESCRIPTIONTABLE_DATE, typeof(DateTime));
            this.table.Columns.Add(R_SELFDESCRIPTIONTABLE_REFLECTIONCLASSNAME, typeof(string));
            // With a single key column, Rows.Find takes the report id directly, as in
            // Rows.Find("R1"). Adding a second row with REPORTID "R1" throws ConstraintException,
            // and adding a row with no REPORTID throws NoNullAllowedException.
            this.list = new ArrayList();
            this.col = this.table.Columns[R_SELFDESCRIPTIONTABLE_REPORTID];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
