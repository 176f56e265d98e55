/*
 * Lays out T_MEDICARE_CLASS as a DataSet whose single table has ten string columns, from
 * OPERATORNAME through STROKENO. The public constructor runs BuildDataTables once, creating every
 * column from the constants in the listed order and then adding the table to Tables. Serialization
 * comes from the attribute together with the protected constructor, through which DataSet rebuilds
 * tables and rows. BuildDataTables is skipped on that path, leaving the table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_MEDICARE_CLASS table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedicareClassData : DataSet
	{
		#region T_MEDICARE_CLASS
		public const string T_MEDICARE_CLASS_OPERATORNAME = "OPERATORNAME";
		public const string T_MEDICARE_CLASS_OPERATORID = "OPERATORID";
		public const string T_MEDICARE_CLASS_MEDICARECLASS = "MEDICARECLASS";
		public const string T_MEDICARE_CLASS_MEDICAREID = "MEDICAREID";
		public const string T_MEDICARE_CLASS_CHECKTYPE = "CHECKTYPE";
		public const string T_MEDICARE_CLASS_CHECKID = "CHECKID";
		public const string T_MEDICARE_CLASS_CODENO = "CODENO";
		public const string T_MEDICARE_CLASS_SPELLNO = "SPELLNO";
		public const string T_MEDICARE_CLASS_CUSTOMNO = "CUSTOMNO";
		public const string T_MEDICARE_CLASS_STROKENO = "STROKENO";
		#endregion

		DataTable table = null;

		public MedicareClassData()
		{
			BuildDataTables();
		}

		protected MedicareClassData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_MEDICARE_CLASS");
			// Every column is a string, so comparisons and sorts on ID columns such as MEDICAREID
			// are textual, and "10" sorts before "9".
			table.Columns.Add(T_MEDICARE_CLASS_OPERATORNAME, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_OPERATORID, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_MEDICARECLASS, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_MEDICAREID, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_CHECKTYPE, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_CHECKID, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_CODENO, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_SPELLNO, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_CUSTOMNO, typeof(string));
			table.Columns.Add(T_MEDICARE_CLASS_STROKENO, typeof(string));
			Tables.Add(table);
		}
	}
}
