/*
 * Gives a serializable DataSet with one S_SICKNESSCODE table of twelve columns, named through
 * SICKNESS_TABLE and the column constants. The public constructor runs BuildDataTables to add the
 * columns and register the table, and the deserializing constructor leaves restoring it to the
 * DataSet base. HASCHILD is the only int column; all the others are strings.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the S_SICKNESSCODE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class SicknessData : DataSet
	{
		/// <summary>
		/// Unlike the other DataSet classes here, this class exposes its table name as a public
		/// constant. Callers can write Tables[SicknessData.SICKNESS_TABLE] rather than repeat the
		/// literal.
		/// </summary>
		public const string SICKNESS_TABLE = "S_SICKNESSCODE";

		#region S_SICKNESSCODE
		public const string S_SICKNESSCODE_CODENO = "CODENO";
		public const string S_SICKNESSCODE_CUSTOMNO = "CUSTOMNO";
		public const string S_SICKNESSCODE_HASCHILD = "HASCHILD";
		public const string S_SICKNESSCODE_ICD = "ICD";
		public const string S_SICKNESSCODE_ICD1 = "ICD1";
		public const string S_SICKNESSCODE_ICD2 = "ICD2";
		public const string S_SICKNESSCODE_ICD3 = "ICD3";
		public const string S_SICKNESSCODE_PARENTID = "PARENTID";
		public const string S_SICKNESSCODE_SICKNESSID = "SICKNESSID";
		public const string S_SICKNESSCODE_SICKNESSNAME = "SICKNESSNAME";
		public const string S_SICKNESSCODE_SPELLNO = "SPELLNO";
		public const string S_SICKNESSCODE_STROKENO = "STROKENO";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field. Instances made by the deserializing constructor
		/// keep it null.
		/// </summary>
		DataTable table = null;

		public SicknessData()
		{
			BuildDataTables();
		}

		protected SicknessData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable(SICKNESS_TABLE);
			table.Columns.Add(S_SICKNESSCODE_CODENO, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_CUSTOMNO, typeof(string));
			// Because HASCHILD is int, it accepts integers such as 0 or 1, while a value like "Y"
			// raises an exception when it is assigned.
			table.Columns.Add(S_SICKNESSCODE_HASCHILD, typeof(int));
			table.Columns.Add(S_SICKNESSCODE_ICD, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_ICD1, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_ICD2, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_ICD3, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_PARENTID, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_SICKNESSID, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_SICKNESSNAME, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_SPELLNO, typeof(string));
			table.Columns.Add(S_SICKNESSCODE_STROKENO, typeof(string));
			Tables.Add(table);
		}
	}
}
