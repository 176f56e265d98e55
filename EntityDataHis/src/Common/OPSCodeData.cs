/*
 * Defines a DataSet with one table, C_OPSCODE, of eight string columns keyed on OPSID. The
 * constants name each column, and BuildDataTables creates them when the default constructor runs.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	/// <summary>
	/// C_OPSCODE
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class OPSCodeData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		public const string C_OPSCODE_OPSID = "OPSID";
		public const string C_OPSCODE_CODENO = "CODENO";
		public const string C_OPSCODE_SPELLNO = "SPELLNO";
		public const string C_OPSCODE_STROKENO = "STROKENO";
		public const string C_OPSCODE_CUSTOMNO = "CUSTOMNO";
		public const string C_OPSCODE_OPERATIONS = "OPERATIONS";
		/// <summary>
		/// OPERATIONDISTINCTION and INTERVENTIONALOPERATION are plain string columns like the rest;
		/// nothing here limits their values.
		/// </summary>
		public const string C_OPSCODE_OPERATIONDISTINCTION = "OPERATIONDISTINCTION";
		public const string C_OPSCODE_INTERVENTIONALOPERATION = "INTERVENTIONALOPERATION";

	
		/// <summary>
		/// 手术操作名称字典表
		/// </summary>
		public OPSCodeData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("C_OPSCODE");
			table.Columns.Add(C_OPSCODE_OPSID, typeof(string));
			table.Columns.Add(C_OPSCODE_CODENO, typeof(string));
			table.Columns.Add(C_OPSCODE_SPELLNO, typeof(string));
			table.Columns.Add(C_OPSCODE_STROKENO, typeof(string));
			table.Columns.Add(C_OPSCODE_CUSTOMNO, typeof(string));
			table.Columns.Add(C_OPSCODE_OPERATIONS, typeof(string));
			table.Columns.Add(C_OPSCODE_OPERATIONDISTINCTION, typeof(string));
			table.Columns.Add(C_OPSCODE_INTERVENTIONALOPERATION, typeof(string));
			list = new ArrayList();
			col = table.Columns[C_OPSCODE_OPSID];
			list.Add(col);
			// OPSID is the only key column, so it must be non-null and unique, and Rows.Find takes
			// one string.
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		/// <summary>
		/// Serialization constructor: the base DataSet rebuilds tables and rows from the stream, so
		/// BuildDataTables is skipped.
		/// </summary>
		private OPSCodeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
