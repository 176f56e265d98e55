/*
 * Supplies a typed DataSet with one table, P_CLINICLEECHDOMCHANGE_RECORD, of seven columns named
 * by the constants below. Its primary key spans four columns: DETAILACCOUNTID, OLDLEECHDOMNO,
 * NEWLEECHDOMNO and SERIALNO. A row is therefore unique only in that full combination. The public
 * constructor builds the schema, and the serialization constructor leaves that to the base
 * DataSet.
 */
namespace EntityData.His.Pharmacy {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class ClinicLeechdomChangeRecordData : DataSet {
      public const string P_CLINICLEECHDOMCHANGE_RECORD_DETAILACCOUNTID = "DETAILACCOUNTID";
      public const string P_CLINICLEECHDOMCHANGE_RECORD_OLDLEECHDOMNO = "OLDLEECHDOMNO";
      public const string P_CLINICLEECHDOMCHANGE_RECORD_NEWLEECHDOMNO = "NEWLEECHDOMNO";
      public const string P_CLINICLEECHDOMCHANGE_RECORD_OPERATEDATE = "OPERATEDATE";
      public const string P_CLINICLEECHDOMCHANGE_RECORD_OPERATORID = "OPERATORID";
      public const string P_CLINICLEECHDOMCHANGE_RECORD_BALANCEMONEY = "BALANCEMONEY";
      public const string P_CLINICLEECHDOMCHANGE_RECORD_SERIALNO = "SERIALNO";
      DataTable table;
      DataColumn col;
      ArrayList list;
      ClinicLeechdomChangeRecordData(SerializationInfo info, StreamingContext context) : 
          base(info, context) {
      }
        public ClinicLeechdomChangeRecordData() {
            this.BuildDataTables();
        }
        void BuildDataTables() {
            this.table = new DataTable("P_CLINICLEECHDOMCHANGE_RECORD");
            this.table.Columns.Add(P_CLINICLEECHDOMCHANGE_RECORD_DETAILACCOUNTID, typeof(string));
            this.table.Columns.Add(P_CLINICLEECHDOMCHANGE_RECORD_OLDLEECHDOMNO, typeof(string));
            this.table.Columns.Add(P_CLINICLEECHDOMCHANGE_RECORD_NEWLEECHDOMNO, typeof(string));
            this.table.Columns.Add(P_CLINICLEECHDOMCHANGE_RECORD_OPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(P_CLINICLEECHDOMCHANGE_RECORD_OPERATORID, typeof(string));
            // BALANCEMONEY is decimal and is not part of the key, so two rows that differ only in
            // this column still collide.
            this.table.Columns.Add(P_CLINICLEECHDOMCHANGE_RECORD_BALANCEMONEY, typeof(decimal));
            this.table.Columns.Add(P_CLINICLEECHDOMCHANGE_RECORD_SERIALNO, typeof(int));
            // Key order here is the order Rows.Find expects, as in Rows.Find(new object[] { "D1",
            // "L1", "L2", 1 }). The same three ids with SERIALNO 2 form a separate row. All four
            // key columns reject DBNull.
            this.list = new ArrayList();
            this.col = this.table.Columns[P_CLINICLEECHDOMCHANGE_RECORD_DETAILACCOUNTID];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_CLINICLEECHDOMCHANGE_RECORD_OLDLEECHDOMNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_CLINICLEECHDOMCHANGE_RECORD_NEWLEECHDOMNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_CLINICLEECHDOMCHANGE_RECORD_SERIALNO];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
