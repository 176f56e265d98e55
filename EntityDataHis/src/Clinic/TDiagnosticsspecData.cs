/*
 * Builds a DataSet with one T_DIAGNOSTICSSPEC table: integer ID and SPECTYPEID columns plus string
 * columns for the item, specification and medical code, all named by the public constants.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Clinic
{
	/// <summary>
	/// Typed DataSet for the T_DIAGNOSTICSSPEC table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class TDiagnosticsspecData : DataSet
	{
		#region T_DIAGNOSTICSSPEC
		public const string T_DIAGNOSTICSSPEC_ID = "ID";
		public const string T_DIAGNOSTICSSPEC_SPECTYPEID = "SPECTYPEID";
		public const string T_DIAGNOSTICSSPEC_DIAGNOSTICSITEM = "DIAGNOSTICSITEM";
		public const string T_DIAGNOSTICSSPEC_SPECIFICATION = "SPECIFICATION";
		public const string T_DIAGNOSTICSSPEC_MEDICALCODE = "MEDICALCODE";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables; on a deserialized instance it stays null, and the table
		/// must be found through Tables.
		/// </summary>
		DataTable table = null;

		public TDiagnosticsspecData()
		{
			BuildDataTables();
		}

		protected TDiagnosticsspecData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_DIAGNOSTICSSPEC");
			// ID and SPECTYPEID are int columns, so assigning a value that cannot convert to
			// Int32, such as "A1", makes the DataTable throw.
			table.Columns.Add(T_DIAGNOSTICSSPEC_ID, typeof(int));
			table.Columns.Add(T_DIAGNOSTICSSPEC_SPECTYPEID, typeof(int));
			table.Columns.Add(T_DIAGNOSTICSSPEC_DIAGNOSTICSITEM, typeof(string));
			table.Columns.Add(T_DIAGNOSTICSSPEC_SPECIFICATION, typeof(string));
			table.Columns.Add(T_DIAGNOSTICSSPEC_MEDICALCODE, typeof(string));
			Tables.Add(table);
		}
	}
}
