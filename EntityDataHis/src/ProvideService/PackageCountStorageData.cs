/*
 * Provides a typed DataSet with one table, PRS_PACKAGECOUNTSTORAGE, of six columns: an amount, an
 * office id, a package id, a place and two integer limits. Rows are keyed by OFFICEID and
 * PACKAGEID, so the table holds at most one row per office and package. The public constructor
 * builds this schema, and deserialization relies on the base DataSet.
 */
namespace EntityData.His.ProvideService {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class PackageCountStorageData : DataSet {
      public const string PRS_PACKAGECOUNTSTORAGE_AMOUNT = "AMOUNT";
      public const string PRS_PACKAGECOUNTSTORAGE_OFFICEID = "OFFICEID";
      public const string PRS_PACKAGECOUNTSTORAGE_PACKAGEID = "PACKAGEID";
      public const string PRS_PACKAGECOUNTSTORAGE_PUTPLACE = "PUTPLACE";
      public const string PRS_PACKAGECOUNTSTORAGE_STORAGELOWERLIMIT = "STORAGELOWERLIMIT";
      public const string PRS_PACKAGECOUNTSTORAGE_STORAGEUPERLIMIT = "STORAGEUPERLIMIT";
      DataTable table;
      DataColumn col;
      ArrayList list;
      PackageCountStorageData(SerializationInfo info, StreamingContext context) : 
          base(info, context) {
      }
        public PackageCountStorageData() {
            this.BuildDataTables();
        }
        void BuildDataTables() {
            this.table = new DataTable("PRS_PACKAGECOUNTSTORAGE");
            this.table.Columns.Add(PRS_PACKAGECOUNTSTORAGE_AMOUNT, typeof(int));
            this.table.Columns.Add(PRS_PACKAGECOUNTSTORAGE_OFFICEID, typeof(string));
            this.table.Columns.Add(PRS_PACKAGECOUNTSTORAGE_PACKAGEID, typeof(int));
            this.table.Columns.Add(PRS_PACKAGECOUNTSTORAGE_PUTPLACE, typeof(string));
            // Both limit columns are plain ints; no constraint ties them to AMOUNT or to each
            // other.
            this.table.Columns.Add(PRS_PACKAGECOUNTSTORAGE_STORAGELOWERLIMIT, typeof(int));
            this.table.Columns.Add(PRS_PACKAGECOUNTSTORAGE_STORAGEUPERLIMIT, typeof(int));
            // The key order is OFFICEID then PACKAGEID. Rows.Find(new object[] { "O1", 5 }) looks
            // up package 5 of office O1, and adding a second such row throws ConstraintException.
            this.list = new ArrayList();
            this.col = this.table.Columns[PRS_PACKAGECOUNTSTORAGE_OFFICEID];
            this.list.Add(this.col);
            this.col = this.table.Columns[PRS_PACKAGECOUNTSTORAGE_PACKAGEID];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
