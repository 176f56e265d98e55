/*
 * Defines a typed DataSet with one table, P_LEECHDOMCHANGE_RECORD, whose seven columns are named
 * by the constants below. The public constructor runs BuildDataTables, which adds the columns,
 * keys the table on INHOSID, DETAILACCOUNTID, OLDLEECHDOMNO and NEWLEECHDOMNO together and then
 * attaches the table to the DataSet. The private serialization constructor restores tables from
 * serialized data without running BuildDataTables.
 */
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
    using System;

    [Serializable, System.ComponentModel.DesignerCategory("Code")]
    public class LeechdomChangeRecordData : DataSet
    {
        public const string P_LEECHDOMCHANGE_RECORD_INHOSID = "INHOSID";

        public const string P_LEECHDOMCHANGE_RECORD_DETAILACCOUNTID = "DETAILACCOUNTID";

        public const string P_LEECHDOMCHANGE_RECORD_OLDLEECHDOMNO = "OLDLEECHDOMNO";

        public const string P_LEECHDOMCHANGE_RECORD_NEWLEECHDOMNO = "NEWLEECHDOMNO";

        public const string P_LEECHDOMCHANGE_RECORD_OPERATEDATE = "OPERATEDATE";

        public const string P_LEECHDOMCHANGE_RECORD_OPERATORID = "OPERATORID";

        public const string P_LEECHDOMCHANGE_RECORD_BALANCEMONEY = "BALANCEMONEY";

        private DataTable table;

        private DataColumn col;

        private ArrayList list;

        private LeechdomChangeRecordData(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public LeechdomChangeRecordData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("P_LEECHDOMCHANGE_RECORD");
            this.table.Columns.Add(P_LEECHDOMCHANGE_RECORD_INHOSID, typeof(string));
            this.table.Columns.Add(P_LEECHDOMCHANGE_RECORD_DETAILACCOUNTID, typeof(string));
            this.table.Columns.Add(P_LEECHDOMCHANGE_RECORD_OLDLEECHDOMNO, typeof(string));
            this.table.Columns.Add(P_LEECHDOMCHANGE_RECORD_NEWLEECHDOMNO, typeof(string));
            this.table.Columns.Add(P_LEECHDOMCHANGE_RECORD_OPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(P_LEECHDOMCHANGE_RECORD_OPERATORID, typeof(string));
            // BALANCEMONEY is the only decimal column. Apart from the DateTime OPERATEDATE, every
            // other column is a string.
            this.table.Columns.Add(P_LEECHDOMCHANGE_RECORD_BALANCEMONEY, typeof (decimal));

            // Rows.Find takes key values in this order, so Find(new object[] { "H1", "D1", "L1",
            // "L2" }) matches INHOSID "H1", DETAILACCOUNTID "D1", OLDLEECHDOMNO "L1" and
            // NEWLEECHDOMNO "L2".
            this.list = new ArrayList();
            this.col = this.table.Columns[P_LEECHDOMCHANGE_RECORD_INHOSID];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_LEECHDOMCHANGE_RECORD_DETAILACCOUNTID];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_LEECHDOMCHANGE_RECORD_OLDLEECHDOMNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_LEECHDOMCHANGE_RECORD_NEWLEECHDOMNO];
            this.list.Add(this.col);
            // The four key columns become non-nullable and unique as a combination. A second row
            // with the same four values throws ConstraintException, while a row that differs only
            // in NEWLEECHDOMNO is accepted.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
            this.Tables.Add(this.table);
        }
    }
}
