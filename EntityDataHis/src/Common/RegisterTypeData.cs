/*
 * Provides a serializable DataSet with one T_REGISTER_TYPE table of nine columns. Unlike the other
 * DataSet tables in these files, this table has a primary key, on REGISTERTYPEID. The public
 * constructor builds the table and sets its key, and the deserializing constructor relies on the
 * DataSet base to restore both. REGISTERFEE and EXAMINEMONEY are decimal, while MEDICALRECORDFEE
 * is a string.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_REGISTER_TYPE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class RegisterTypeData : DataSet
	{
		#region T_REGISTER_TYPE
		public const string T_REGISTER_TYPE_REGISTERCLASS = "REGISTERCLASS";
		public const string T_REGISTER_TYPE_REGISTERFEE = "REGISTERFEE";
		public const string T_REGISTER_TYPE_EXAMINEMONEY = "EXAMINEMONEY";
		public const string T_REGISTER_TYPE_MEDICALRECORDFEE = "MEDICALRECORDFEE";
		public const string T_REGISTER_TYPE_REGISTERTYPEID = "REGISTERTYPEID";
		public const string T_REGISTER_TYPE_CODENO = "CODENO";
		public const string T_REGISTER_TYPE_SPELLNO = "SPELLNO";
		public const string T_REGISTER_TYPE_CUSTOMNO = "CUSTOMNO";
		public const string T_REGISTER_TYPE_STROKENO = "STROKENO";
		#endregion

		DataTable table = null;

		public RegisterTypeData()
		{
			BuildDataTables();
		}

		protected RegisterTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_REGISTER_TYPE");
			table.Columns.Add(T_REGISTER_TYPE_REGISTERCLASS, typeof(string));
			// Decimal keeps fee amounts exact, so 12.50 plus 0.30 sums to exactly 12.80 rather
			// than to a binary approximation.
			table.Columns.Add(T_REGISTER_TYPE_REGISTERFEE, typeof(decimal));
			table.Columns.Add(T_REGISTER_TYPE_EXAMINEMONEY, typeof(decimal));
			table.Columns.Add(T_REGISTER_TYPE_MEDICALRECORDFEE, typeof(string));
			// Making this column the primary key below makes it non-nullable and unique. Adding a
			// second row with REGISTERTYPEID 3 raises a ConstraintException, and Rows.Find(3)
			// returns the matching row.
			table.Columns.Add(T_REGISTER_TYPE_REGISTERTYPEID, typeof(int));
			table.Columns.Add(T_REGISTER_TYPE_CODENO, typeof(string));
			table.Columns.Add(T_REGISTER_TYPE_SPELLNO, typeof(string));
			table.Columns.Add(T_REGISTER_TYPE_CUSTOMNO, typeof(string));
			table.Columns.Add(T_REGISTER_TYPE_STROKENO, typeof(string));
			// RegisterTypeDAO deletes through SqlGenerator, which keys the DELETE on the primary key.
			table.PrimaryKey = new DataColumn[] { table.Columns[T_REGISTER_TYPE_REGISTERTYPEID] };
			Tables.Add(table);
		}
	}
}
