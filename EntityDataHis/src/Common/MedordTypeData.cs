/*
 * Models C_MEDORDTYPE as a DataSet with one table: an int TYPEID followed by five string columns.
 * The public constructor builds the table and adds it to Tables. Deserialization uses the
 * protected constructor, where DataSet restores the tables from SerializationInfo and
 * BuildDataTables does not run.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the C_MEDORDTYPE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedordTypeData : DataSet
	{
		#region C_MEDORDTYPE
		public const string C_MEDORDTYPE_TYPEID = "TYPEID";
		public const string C_MEDORDTYPE_CODENO = "CODENO";
		public const string C_MEDORDTYPE_SPELLNO = "SPELLNO";
		public const string C_MEDORDTYPE_STROKENO = "STROKENO";
		public const string C_MEDORDTYPE_CUSTOMNO = "CUSTOMNO";
		public const string C_MEDORDTYPE_MEDORDTYPE = "MEDORDTYPE";
		#endregion

		DataTable table = null;

		public MedordTypeData()
		{
			BuildDataTables();
		}

		protected MedordTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("C_MEDORDTYPE");
			// TYPEID is int, so a value read back is an Int32, as in
			// (int)row[C_MEDORDTYPE_TYPEID]. A row that never had the column set holds DBNull
			// instead, and that cast throws on it.
			table.Columns.Add(C_MEDORDTYPE_TYPEID, typeof(int));
			table.Columns.Add(C_MEDORDTYPE_CODENO, typeof(string));
			table.Columns.Add(C_MEDORDTYPE_SPELLNO, typeof(string));
			table.Columns.Add(C_MEDORDTYPE_STROKENO, typeof(string));
			table.Columns.Add(C_MEDORDTYPE_CUSTOMNO, typeof(string));
			table.Columns.Add(C_MEDORDTYPE_MEDORDTYPE, typeof(string));
			Tables.Add(table);
		}
	}
}
