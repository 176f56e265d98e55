/*
 * Describes T_MATERIA_COST as a single-table DataSet with two decimal columns, SELFRATE and
 * HOSPAYSCALE, and four string columns. BuildDataTables creates and attaches the table when called
 * from the public constructor. The serialization constructor lets DataSet rebuild the table, so
 * the table field is null after deserialization.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_MATERIA_COST table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MateriaCostData : DataSet
	{
		#region T_MATERIA_COST
		public const string T_MATERIA_COST_SELFRATE = "SELFRATE";
		public const string T_MATERIA_COST_MATERIAID = "MATERIAID";
		public const string T_MATERIA_COST_REBATEID = "REBATEID";
		public const string T_MATERIA_COST_CHECKID = "CHECKID";
		public const string T_MATERIA_COST_MATERIACOSTID = "MATERIACOSTID";
		public const string T_MATERIA_COST_HOSPAYSCALE = "HOSPAYSCALE";
		#endregion

		DataTable table = null;

		public MateriaCostData()
		{
			BuildDataTables();
		}

		protected MateriaCostData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_MATERIA_COST");
			// A decimal column keeps fractional values exact, so a rate such as 0.15 is stored
			// without binary rounding. Values assigned here must convert to decimal.
			table.Columns.Add(T_MATERIA_COST_SELFRATE, typeof(decimal));
			table.Columns.Add(T_MATERIA_COST_MATERIAID, typeof(string));
			table.Columns.Add(T_MATERIA_COST_REBATEID, typeof(string));
			table.Columns.Add(T_MATERIA_COST_CHECKID, typeof(string));
			table.Columns.Add(T_MATERIA_COST_MATERIACOSTID, typeof(string));
			table.Columns.Add(T_MATERIA_COST_HOSPAYSCALE, typeof(decimal));
			Tables.Add(table);
		}
	}
}
