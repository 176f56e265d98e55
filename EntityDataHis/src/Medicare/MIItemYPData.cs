/*
 * Defines a DataSet with one table, I_ITEMYP, of eighteen columns: UNITPRICE is decimal, TRANDT is
 * DateTime, and the other sixteen, PAYRATE and GRADE among them, are strings. The parameterless
 * constructor runs BuildDataTables once; on deserialization the DataSet base restores the table
 * instead. The column names and types match the I_ITEMZL set column for column, so rows can be
 * copied between the two by name.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the I_ITEMYP table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MIItemYPData : DataSet
	{
		#region I_ITEMYP
		public const string I_ITEMYP_ITEMID = "ITEMID";
		public const string I_ITEMYP_ITEMNAME = "ITEMNAME";
		public const string I_ITEMYP_SPEC = "SPEC";
		public const string I_ITEMYP_DOSAGETYPE = "DOSAGETYPE";
		public const string I_ITEMYP_UNIT = "UNIT";
		public const string I_ITEMYP_UNITPRICE = "UNITPRICE";
		public const string I_ITEMYP_SPELLNO = "SPELLNO";
		public const string I_ITEMYP_ITEMTYPE = "ITEMTYPE";
		public const string I_ITEMYP_FEETYPE = "FEETYPE";
		public const string I_ITEMYP_GRADE = "GRADE";
		public const string I_ITEMYP_PAYRATE = "PAYRATE";
		public const string I_ITEMYP_PRE1 = "PRE1";
		public const string I_ITEMYP_PRE2 = "PRE2";
		public const string I_ITEMYP_PRE3 = "PRE3";
		public const string I_ITEMYP_PRE4 = "PRE4";
		public const string I_ITEMYP_PRE5 = "PRE5";
		public const string I_ITEMYP_OPID = "OPID";
		public const string I_ITEMYP_TRANDT = "TRANDT";
		#endregion

		DataTable table = null;

		public MIItemYPData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Leaves the table field null; only the Tables collection is filled on this path.
		/// </summary>
		protected MIItemYPData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("I_ITEMYP");
			table.Columns.Add(I_ITEMYP_ITEMID, typeof(string));
			table.Columns.Add(I_ITEMYP_ITEMNAME, typeof(string));
			table.Columns.Add(I_ITEMYP_SPEC, typeof(string));
			table.Columns.Add(I_ITEMYP_DOSAGETYPE, typeof(string));
			table.Columns.Add(I_ITEMYP_UNIT, typeof(string));
			// Decimal keeps prices exact: 0.1 + 0.2 sums to exactly 0.3, where a double would not.
			table.Columns.Add(I_ITEMYP_UNITPRICE, typeof(decimal));
			table.Columns.Add(I_ITEMYP_SPELLNO, typeof(string));
			table.Columns.Add(I_ITEMYP_ITEMTYPE, typeof(string));
			table.Columns.Add(I_ITEMYP_FEETYPE, typeof(string));
			table.Columns.Add(I_ITEMYP_GRADE, typeof(string));
			// PAYRATE is stored as text, so any arithmetic on it needs a parse first.
			table.Columns.Add(I_ITEMYP_PAYRATE, typeof(string));
			table.Columns.Add(I_ITEMYP_PRE1, typeof(string));
			table.Columns.Add(I_ITEMYP_PRE2, typeof(string));
			table.Columns.Add(I_ITEMYP_PRE3, typeof(string));
			table.Columns.Add(I_ITEMYP_PRE4, typeof(string));
			table.Columns.Add(I_ITEMYP_PRE5, typeof(string));
			table.Columns.Add(I_ITEMYP_OPID, typeof(string));
			table.Columns.Add(I_ITEMYP_TRANDT, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
