/*
 * Defines a DataSet with one table, T_WORKKIND, of six string columns, where the string WORKKINDID
 * is the sole primary key. The public constructor builds this schema; the private one rebuilds it
 * from serialized data.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Common {
	[Serializable()]
	[DesignerCategory("Code")]
	public class WorkKindData : DataSet {
		public WorkKindData() {
			this.BuildDataTables();
		}
		private WorkKindData(SerializationInfo info, StreamingContext context): base(info, context) {
		}
		public const string T_WORKKIND_WORKKINDID = "WORKKINDID";
		public const string T_WORKKIND_WORKKIND = "WORKKIND";
		public const string T_WORKKIND_SPELLNO = "SPELLNO";
		public const string T_WORKKIND_CODENO = "CODENO";
		public const string T_WORKKIND_CUSTOMNO = "CUSTOMNO";
		public const string T_WORKKIND_STROKENO = "STROKENO";
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private void BuildDataTables() {
			this.table = new DataTable("T_WORKKIND");
			// WORKKINDID is a string key; under the default case-insensitive table comparison, ids
			// such as "A1" and "a1" count as duplicates.
			this.table.Columns.Add(T_WORKKIND_WORKKINDID, typeof(string));
			this.table.Columns.Add(T_WORKKIND_WORKKIND, typeof(string));
			this.table.Columns.Add(T_WORKKIND_SPELLNO, typeof(string));
			this.table.Columns.Add(T_WORKKIND_CODENO, typeof(string));
			this.table.Columns.Add(T_WORKKIND_CUSTOMNO, typeof(string));
			this.table.Columns.Add(T_WORKKIND_STROKENO, typeof(string));
			this.list = new ArrayList();
			this.col = this.table.Columns[T_WORKKIND_WORKKINDID];
			this.list.Add(this.col);
			// Every row needs a non-null, distinct WORKKINDID once this is set.
			this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
			this.Tables.Add(this.table);
		}
	}
}
