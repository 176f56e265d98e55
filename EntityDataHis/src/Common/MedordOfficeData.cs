/*
 * Defines a DataSet that carries one table, S_MEDORD_OFFICE, of ten string columns keyed on the
 * pair MEDORDID and EXECOFFICEID. The public constructor runs BuildDataTables, which adds the
 * columns, sets the composite primary key from them and only then adds the table to the set. The
 * serialization constructor restores schema and rows from the stream instead.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Common {
	[Serializable()]
	[DesignerCategory("Code")]
	public class MedordOfficeData : DataSet {
		public MedordOfficeData() {
			this.BuildDataTables();
		}
		/// <summary>
		/// Used on deserialization; it leaves table, col and list unset and does not call
		/// BuildDataTables, so the table comes only from the serialized data.
		/// </summary>
		private MedordOfficeData(SerializationInfo info, StreamingContext context): base(info, context) {
		}
		public const string S_MEDORD_OFFICE_MEDORDID = "MEDORDID";
		public const string S_MEDORD_OFFICE_EXECOFFICEID = "EXECOFFICEID";
		public const string S_MEDORD_OFFICE_EXECOFFICE = "EXECOFFICE";
		/// <summary>
		/// The constants prefixed S_MEDORD_MAIN also name columns of the single S_MEDORD_OFFICE
		/// table built below.
		/// </summary>
		public const string S_MEDORD_MAIN_MEDORDNAME = "MEDORDNAME";
		public const string S_MEDORD_MAIN_UNIT = "UNIT";
		public const string S_MEDORD_MAIN_TYPE = "TYPE";
		public const string S_MEDORD_MAIN_CHECKITEM = "CHECKITEM";
		public const string S_MEDORD_MAIN_LISITEM = "LISITEM";
		public const string S_MEDORD_MAIN_MEDORDTYPE = "MEDORDTYPE";
		public const string S_MEDORD_MAIN_EXCLUDETYPE = "EXCLUDETYPE";
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private void BuildDataTables() {
			this.table = new DataTable("S_MEDORD_OFFICE");
			this.table.Columns.Add(S_MEDORD_OFFICE_MEDORDID, typeof(string));
			this.table.Columns.Add(S_MEDORD_OFFICE_EXECOFFICEID, typeof(string));
			this.table.Columns.Add(S_MEDORD_OFFICE_EXECOFFICE, typeof(string));
			this.table.Columns.Add(S_MEDORD_MAIN_MEDORDNAME, typeof(string));
			this.table.Columns.Add(S_MEDORD_MAIN_UNIT, typeof(string));
			this.table.Columns.Add(S_MEDORD_MAIN_TYPE, typeof(string));
			this.table.Columns.Add(S_MEDORD_MAIN_CHECKITEM, typeof(string));
			this.table.Columns.Add(S_MEDORD_MAIN_LISITEM, typeof(string));
			this.table.Columns.Add(S_MEDORD_MAIN_MEDORDTYPE, typeof(string));
			this.table.Columns.Add(S_MEDORD_MAIN_EXCLUDETYPE, typeof(string));
			this.list = new ArrayList();
			this.col = this.table.Columns[S_MEDORD_OFFICE_MEDORDID];
			this.list.Add(this.col);
			this.col = this.table.Columns[S_MEDORD_OFFICE_EXECOFFICEID];
			this.list.Add(this.col);
			// Both columns form one key, so a row is rejected only when the MEDORDID and
			// EXECOFFICEID pair repeats: A/1 and A/2 can coexist, and neither column may hold
			// null.
			this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
			this.Tables.Add(this.table);
		}
	}
}
