/*
 * Defines a DataSet with a single T_RECKONACCOUNTS table of six columns: a Decimal SETTLEID, two
 * DateTime columns and three strings, with SETTLEID alone as the primary key. The public
 * constructor builds the schema; the private one restores it from serialized data.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Common {
	[Serializable()]
	[DesignerCategory("Code")]
	public class ReckonAccountsData : DataSet {
		public ReckonAccountsData() {
			this.BuildDataTables();
		}
		private ReckonAccountsData(SerializationInfo info, StreamingContext context): base(info, context) {
		}
		public const string T_RECKONACCOUNTS_SETTLEID = "SETTLEID";
		public const string T_RECKONACCOUNTS_OPERATORID = "OPERATORID";
		public const string T_RECKONACCOUNTS_SETTLEDATE = "SETTLEDATE";
		public const string T_RECKONACCOUNTS_OPERATEDATE = "OPERATEDATE";
		public const string T_RECKONACCOUNTS_SETTLEOPERATORID = "SETTLEOPERATORID";
		public const string T_RECKONACCOUNTS_SETTLETYPE = "SETTLETYPE";
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private void BuildDataTables() {
			this.table = new DataTable("T_RECKONACCOUNTS");
			// SETTLEID is Decimal; a value assigned to it that cannot be converted to decimal is
			// rejected by the row with an exception.
			this.table.Columns.Add(T_RECKONACCOUNTS_SETTLEID, typeof(System.Decimal));
			this.table.Columns.Add(T_RECKONACCOUNTS_OPERATORID, typeof(string));
			this.table.Columns.Add(T_RECKONACCOUNTS_SETTLEDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_RECKONACCOUNTS_OPERATEDATE, typeof(System.DateTime));
			this.table.Columns.Add(T_RECKONACCOUNTS_SETTLEOPERATORID, typeof(string));
			this.table.Columns.Add(T_RECKONACCOUNTS_SETTLETYPE, typeof(string));
			this.list = new ArrayList();
			this.col = this.table.Columns[T_RECKONACCOUNTS_SETTLEID];
			this.list.Add(this.col);
			// A single-column key: every row needs a distinct, non-null SETTLEID.
			this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
			this.Tables.Add(this.table);
		}
	}
}
