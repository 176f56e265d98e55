/*
 * Builds a typed DataSet with one table, PRS_PACKAGEDESINFECTION, of seven columns named by the
 * constants below: amount, source, money, office, date, operator and package. The public
 * constructor adds the columns and keys rows on OFFICEID and PACKAGEID. The serialization
 * constructor restores the schema through the base DataSet instead.
 */
namespace EntityData.His.ProvideService {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class PackageDesinfectionData : DataSet {
      public const string PRS_PACKAGEDESINFECTION_AMOUNT = "AMOUNT";
      public const string PRS_PACKAGEDESINFECTION_DESINFECTIONSOURCE = "DESINFECTIONSOURCE";
      public const string PRS_PACKAGEDESINFECTION_MONEY = "MONEY";
      public const string PRS_PACKAGEDESINFECTION_OFFICEID = "OFFICEID";
      public const string PRS_PACKAGEDESINFECTION_OPERATEDATE = "OPERATEDATE";
      public const string PRS_PACKAGEDESINFECTION_OPERATORID = "OPERATORID";
      public const string PRS_PACKAGEDESINFECTION_PACKAGEID = "PACKAGEID";
      DataTable table;
      DataColumn col;
      ArrayList list;
      PackageDesinfectionData(SerializationInfo info, StreamingContext context) : 
          base(info, context) {
      }
        public PackageDesinfectionData() {
            this.BuildDataTables();
        }
        void BuildDataTables() {
            this.table = new DataTable("PRS_PACKAGEDESINFECTION");
            this.table.Columns.Add(PRS_PACKAGEDESINFECTION_AMOUNT, typeof(int));
            this.table.Columns.Add(PRS_PACKAGEDESINFECTION_DESINFECTIONSOURCE, typeof(string));
            this.table.Columns.Add(PRS_PACKAGEDESINFECTION_MONEY, typeof(decimal));
            this.table.Columns.Add(PRS_PACKAGEDESINFECTION_OFFICEID, typeof(string));
            // OPERATEDATE is not in the key, so a second row for the same office and package is
            // rejected even when its date differs.
            this.table.Columns.Add(PRS_PACKAGEDESINFECTION_OPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(PRS_PACKAGEDESINFECTION_OPERATORID, typeof(string));
            this.table.Columns.Add(PRS_PACKAGEDESINFECTION_PACKAGEID, typeof(int));
            // Rows.Find takes the office id then the package id, in that order, as in new object[]
            // { "O1", 5 }; both key columns reject DBNull.
            this.list = new ArrayList();
            this.col = this.table.Columns[PRS_PACKAGEDESINFECTION_OFFICEID];
            this.list.Add(this.col);
            this.col = this.table.Columns[PRS_PACKAGEDESINFECTION_PACKAGEID];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
