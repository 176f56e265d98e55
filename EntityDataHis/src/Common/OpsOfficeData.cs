/*
 * Defines a DataSet holding one table, S_OPS_OFFICE, with eight string columns and a primary key
 * over OPSID and EXECOFFICEID. BuildDataTables runs only from the public constructor and creates
 * the columns, then the key, then adds the table to the set.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Common {
	[Serializable()]
	[DesignerCategory("Code")]
	public class OpsOfficeData : DataSet {
		public OpsOfficeData() {
			this.BuildDataTables();
		}
		/// <summary>
		/// Deserialization path; the schema and rows come from info rather than from
		/// BuildDataTables.
		/// </summary>
		private OpsOfficeData(SerializationInfo info, StreamingContext context): base(info, context) {
		}
		public const string S_OPS_OFFICE_OPSID = "OPSID";
		public const string S_OPS_OFFICE_EXECOFFICEID = "EXECOFFICEID";
		public const string S_OPS_OFFICE_EXECOFFICE = "EXECOFFICE";
		/// <summary>
		/// The C_OPSCODE constants also name columns of S_OPS_OFFICE.
		/// </summary>
		public const string C_OPSCODE_CODENO = "CODENO";
		public const string C_OPSCODE_SPELLNO = "SPELLNO";
		public const string C_OPSCODE_STROKENO = "STROKENO";
		public const string C_OPSCODE_CUSTOMNO = "CUSTOMNO";
		public const string C_OPSCODE_OPERATIONS = "OPERATIONS";
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private void BuildDataTables() {
			this.table = new DataTable("S_OPS_OFFICE");
			this.table.Columns.Add(S_OPS_OFFICE_OPSID, typeof(string));
			this.table.Columns.Add(S_OPS_OFFICE_EXECOFFICEID, typeof(string));
			this.table.Columns.Add(S_OPS_OFFICE_EXECOFFICE, typeof(string));
			this.table.Columns.Add(C_OPSCODE_CODENO, typeof(string));
			this.table.Columns.Add(C_OPSCODE_SPELLNO, typeof(string));
			this.table.Columns.Add(C_OPSCODE_STROKENO, typeof(string));
			this.table.Columns.Add(C_OPSCODE_CUSTOMNO, typeof(string));
			this.table.Columns.Add(C_OPSCODE_OPERATIONS, typeof(string));
			this.list = new ArrayList();
			this.col = this.table.Columns[S_OPS_OFFICE_OPSID];
			this.list.Add(this.col);
			this.col = this.table.Columns[S_OPS_OFFICE_EXECOFFICEID];
			this.list.Add(this.col);
			// The key can only be set after the columns exist, since it accepts only columns of
			// this table; a repeated OPSID plus EXECOFFICEID pair, or a null in either, fails on
			// insert.
			this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
			this.Tables.Add(this.table);
		}
	}
}
