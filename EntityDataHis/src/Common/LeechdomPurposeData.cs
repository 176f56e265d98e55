/*
 * Shapes T_LEECHDOM_PURPOSE as a DataSet with one table of seven string columns, added in the
 * order the constants are listed. BuildDataTables runs only from the public constructor. The
 * serialization constructor relies on DataSet to rebuild the schema and rows, which leaves the
 * table field null on that path.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_LEECHDOM_PURPOSE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class LeechdomPurposeData : DataSet
	{
		#region T_LEECHDOM_PURPOSE
		public const string T_LEECHDOM_PURPOSE_LEECHDOMPURPOSE = "LEECHDOMPURPOSE";
		public const string T_LEECHDOM_PURPOSE_STROKENO = "STROKENO";
		public const string T_LEECHDOM_PURPOSE_LEECHDOMPURPOSENO = "LEECHDOMPURPOSENO";
		public const string T_LEECHDOM_PURPOSE_LEECHDOMCLASSNO = "LEECHDOMCLASSNO";
		public const string T_LEECHDOM_PURPOSE_CODENO = "CODENO";
		public const string T_LEECHDOM_PURPOSE_SPELLNO = "SPELLNO";
		public const string T_LEECHDOM_PURPOSE_CUSTOMNO = "CUSTOMNO";
		#endregion

		DataTable table = null;

		public LeechdomPurposeData()
		{
			BuildDataTables();
		}

		protected LeechdomPurposeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Columns are added in the order of the constants, so LEECHDOMPURPOSE is ordinal 0 and
			// CUSTOMNO is ordinal 6. Code that indexes columns by position depends on this
			// sequence.
			table = new DataTable("T_LEECHDOM_PURPOSE");
			table.Columns.Add(T_LEECHDOM_PURPOSE_LEECHDOMPURPOSE, typeof(string));
			table.Columns.Add(T_LEECHDOM_PURPOSE_STROKENO, typeof(string));
			table.Columns.Add(T_LEECHDOM_PURPOSE_LEECHDOMPURPOSENO, typeof(string));
			table.Columns.Add(T_LEECHDOM_PURPOSE_LEECHDOMCLASSNO, typeof(string));
			table.Columns.Add(T_LEECHDOM_PURPOSE_CODENO, typeof(string));
			table.Columns.Add(T_LEECHDOM_PURPOSE_SPELLNO, typeof(string));
			table.Columns.Add(T_LEECHDOM_PURPOSE_CUSTOMNO, typeof(string));
			Tables.Add(table);
		}
	}
}
