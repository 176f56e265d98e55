/*
 * Defines a DataSet with one table, T_TOXICITY_TYPE, of a Decimal TOXICITYID and five string
 * columns, keyed on TOXICITYID alone. BuildDataTables runs from the public constructor; the
 * serialization constructor skips it.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Common {
	[Serializable()]
	[DesignerCategory("Code")]
	public class ToxicityTypeData : DataSet {
		public ToxicityTypeData() {
			this.BuildDataTables();
		}
		/// <summary>
		/// Schema and rows are restored from info, so this path never sets the private fields.
		/// </summary>
		private ToxicityTypeData(SerializationInfo info, StreamingContext context): base(info, context) {
		}
		public const string T_TOXICITY_TYPE_TOXICITYID = "TOXICITYID";
		public const string T_TOXICITY_TYPE_CODENO = "CODENO";
		public const string T_TOXICITY_TYPE_SPELLNO = "SPELLNO";
		public const string T_TOXICITY_TYPE_CUSTOMNO = "CUSTOMNO";
		public const string T_TOXICITY_TYPE_STROKENO = "STROKENO";
		public const string T_TOXICITY_TYPE_TOXICITY = "TOXICITY";
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private void BuildDataTables() {
			this.table = new DataTable("T_TOXICITY_TYPE");
			this.table.Columns.Add(T_TOXICITY_TYPE_TOXICITYID, typeof(System.Decimal));
			this.table.Columns.Add(T_TOXICITY_TYPE_CODENO, typeof(string));
			this.table.Columns.Add(T_TOXICITY_TYPE_SPELLNO, typeof(string));
			this.table.Columns.Add(T_TOXICITY_TYPE_CUSTOMNO, typeof(string));
			this.table.Columns.Add(T_TOXICITY_TYPE_STROKENO, typeof(string));
			this.table.Columns.Add(T_TOXICITY_TYPE_TOXICITY, typeof(string));
			this.list = new ArrayList();
			this.col = this.table.Columns[T_TOXICITY_TYPE_TOXICITYID];
			this.list.Add(this.col);
			// With the key set, each TOXICITYID must be present and unique; adding a second row
			// with the same id throws a ConstraintException.
			this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
			this.Tables.Add(this.table);
		}
	}
}
