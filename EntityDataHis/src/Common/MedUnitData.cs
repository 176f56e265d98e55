/*
 * Models the T_LEECHDOM_UNIT table, whose name differs from the class name, as a one-table
 * DataSet: an int UNITID followed by five string columns. The public constructor builds and
 * attaches the table. The protected constructor serves deserialization, where DataSet restores the
 * table and BuildDataTables is not run.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_LEECHDOM_UNIT table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedUnitData : DataSet
	{
		#region T_LEECHDOM_UNIT
		public const string T_LEECHDOM_UNIT_UNITID = "UNITID";
		public const string T_LEECHDOM_UNIT_CODENO = "CODENO";
		public const string T_LEECHDOM_UNIT_SPELLNO = "SPELLNO";
		public const string T_LEECHDOM_UNIT_CUSTOMNO = "CUSTOMNO";
		public const string T_LEECHDOM_UNIT_STROKENO = "STROKENO";
		public const string T_LEECHDOM_UNIT_LEECHDOMUNIT = "LEECHDOMUNIT";
		#endregion

		DataTable table = null;

		public MedUnitData()
		{
			BuildDataTables();
		}

		protected MedUnitData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Tables is keyed by this name, not by the class name, so Tables["T_LEECHDOM_UNIT"]
			// finds the table while Tables["MedUnit"] returns null.
			table = new DataTable("T_LEECHDOM_UNIT");
			table.Columns.Add(T_LEECHDOM_UNIT_UNITID, typeof(int));
			table.Columns.Add(T_LEECHDOM_UNIT_CODENO, typeof(string));
			table.Columns.Add(T_LEECHDOM_UNIT_SPELLNO, typeof(string));
			table.Columns.Add(T_LEECHDOM_UNIT_CUSTOMNO, typeof(string));
			table.Columns.Add(T_LEECHDOM_UNIT_STROKENO, typeof(string));
			table.Columns.Add(T_LEECHDOM_UNIT_LEECHDOMUNIT, typeof(string));
			Tables.Add(table);
		}
	}
}
