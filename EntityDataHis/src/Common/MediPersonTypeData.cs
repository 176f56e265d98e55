/*
 * Gives T_MEDIPERSON_TYPE an in-memory shape as a DataSet holding one table of nine columns, with
 * TYPEID typed int and the others typed string. The public constructor calls BuildDataTables,
 * which creates the columns from the constants in their listed order and registers the table in
 * Tables. The protected constructor is used when a serialized instance is read back. On that path
 * DataSet restores the tables and the table field stays null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_MEDIPERSON_TYPE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MediPersonTypeData : DataSet
	{
		#region T_MEDIPERSON_TYPE
		public const string T_MEDIPERSON_TYPE_PERSONTYPE = "PERSONTYPE";
		public const string T_MEDIPERSON_TYPE_PERSONTYPEID = "PERSONTYPEID";
		public const string T_MEDIPERSON_TYPE_TYPEID = "TYPEID";
		public const string T_MEDIPERSON_TYPE_CODENO = "CODENO";
		public const string T_MEDIPERSON_TYPE_SPELLNO = "SPELLNO";
		public const string T_MEDIPERSON_TYPE_STROKENO = "STROKENO";
		public const string T_MEDIPERSON_TYPE_CUSTOMNO = "CUSTOMNO";
		public const string T_MEDIPERSON_TYPE_MEDORDTYPE = "MEDORDTYPE";
		public const string T_MEDIPERSON_TYPE_REBATEID = "REBATEID";
		#endregion

		DataTable table = null;

		public MediPersonTypeData()
		{
			BuildDataTables();
		}

		protected MediPersonTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_MEDIPERSON_TYPE");
			table.Columns.Add(T_MEDIPERSON_TYPE_PERSONTYPE, typeof(string));
			table.Columns.Add(T_MEDIPERSON_TYPE_PERSONTYPEID, typeof(string));
			// TYPEID is the only int column, so assigning text that does not parse as a whole
			// number to it throws. DBNull is still accepted because AllowDBNull defaults to true.
			table.Columns.Add(T_MEDIPERSON_TYPE_TYPEID, typeof(int));
			table.Columns.Add(T_MEDIPERSON_TYPE_CODENO, typeof(string));
			table.Columns.Add(T_MEDIPERSON_TYPE_SPELLNO, typeof(string));
			table.Columns.Add(T_MEDIPERSON_TYPE_STROKENO, typeof(string));
			table.Columns.Add(T_MEDIPERSON_TYPE_CUSTOMNO, typeof(string));
			table.Columns.Add(T_MEDIPERSON_TYPE_MEDORDTYPE, typeof(string));
			table.Columns.Add(T_MEDIPERSON_TYPE_REBATEID, typeof(string));
			Tables.Add(table);
		}
	}
}
