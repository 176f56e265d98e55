/*
 * Defines a DataSet with one table, IF_ILLSUB, of five columns, Int32 SUBILLID and STATE plus
 * three strings, keyed on SUBILLID. The public constructor builds the schema; the private one
 * takes it from serialized data.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Infection {
	[Serializable()]
	[DesignerCategory("Code")]
	public class ILLSubData : DataSet {
		public ILLSubData() {
			this.BuildDataTables();
		}
		private ILLSubData(SerializationInfo info, StreamingContext context): base(info, context) {
		}
		public const string IF_ILLSUB_SUBILLID = "SUBILLID";
		public const string IF_ILLSUB_ILLCODE = "ILLCODE";
		public const string IF_ILLSUB_SUBILLSUBNAME = "SUBILLSUBNAME";
		public const string IF_ILLSUB_STATE = "STATE";
		public const string IF_ILLSUB_ILLCODENAME = "ILLCODENAME";
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private void BuildDataTables() {
			this.table = new DataTable("IF_ILLSUB");
			// SUBILLID is Int32, so the key is numeric; a value that cannot be converted to int is
			// rejected on assignment.
			this.table.Columns.Add(IF_ILLSUB_SUBILLID, typeof(System.Int32));
			this.table.Columns.Add(IF_ILLSUB_ILLCODE, typeof(string));
			this.table.Columns.Add(IF_ILLSUB_SUBILLSUBNAME, typeof(string));
			this.table.Columns.Add(IF_ILLSUB_STATE, typeof(System.Int32));
			this.table.Columns.Add(IF_ILLSUB_ILLCODENAME, typeof(string));
			this.list = new ArrayList();
			this.col = this.table.Columns[IF_ILLSUB_SUBILLID];
			this.list.Add(this.col);
			// Each row needs a unique, non-null SUBILLID.
			this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
			this.Tables.Add(this.table);
		}
	}
}
