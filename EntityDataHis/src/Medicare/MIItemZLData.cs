/*
 * Defines a DataSet with one table, I_ITEMZL, whose eighteen columns repeat the I_ITEMYP layout:
 * ITEMID first, UNITPRICE as decimal, TRANDT as DateTime and the rest as strings. BuildDataTables
 * runs once from the parameterless constructor and adds the finished table to Tables; the
 * protected serialization constructor skips it. There is no primary key, so the same ITEMID may
 * appear in several rows, and lookups must use Select or a loop rather than Rows.Find.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the I_ITEMZL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MIItemZLData : DataSet
	{
		#region I_ITEMZL
		public const string I_ITEMZL_ITEMID = "ITEMID";
		public const string I_ITEMZL_ITEMNAME = "ITEMNAME";
		public const string I_ITEMZL_SPEC = "SPEC";
		public const string I_ITEMZL_DOSAGETYPE = "DOSAGETYPE";
		public const string I_ITEMZL_UNIT = "UNIT";
		public const string I_ITEMZL_UNITPRICE = "UNITPRICE";
		public const string I_ITEMZL_SPELLNO = "SPELLNO";
		public const string I_ITEMZL_ITEMTYPE = "ITEMTYPE";
		public const string I_ITEMZL_FEETYPE = "FEETYPE";
		public const string I_ITEMZL_GRADE = "GRADE";
		public const string I_ITEMZL_PAYRATE = "PAYRATE";
		public const string I_ITEMZL_PRE1 = "PRE1";
		public const string I_ITEMZL_PRE2 = "PRE2";
		public const string I_ITEMZL_PRE3 = "PRE3";
		public const string I_ITEMZL_PRE4 = "PRE4";
		public const string I_ITEMZL_PRE5 = "PRE5";
		public const string I_ITEMZL_OPID = "OPID";
		public const string I_ITEMZL_TRANDT = "TRANDT";
		#endregion

		/// <summary>
		/// Holds the table built below; only the parameterless constructor sets it.
		/// </summary>
		DataTable table = null;

		public MIItemZLData()
		{
			BuildDataTables();
		}

		protected MIItemZLData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("I_ITEMZL");
			table.Columns.Add(I_ITEMZL_ITEMID, typeof(string));
			table.Columns.Add(I_ITEMZL_ITEMNAME, typeof(string));
			table.Columns.Add(I_ITEMZL_SPEC, typeof(string));
			table.Columns.Add(I_ITEMZL_DOSAGETYPE, typeof(string));
			table.Columns.Add(I_ITEMZL_UNIT, typeof(string));
			table.Columns.Add(I_ITEMZL_UNITPRICE, typeof(decimal));
			table.Columns.Add(I_ITEMZL_SPELLNO, typeof(string));
			table.Columns.Add(I_ITEMZL_ITEMTYPE, typeof(string));
			table.Columns.Add(I_ITEMZL_FEETYPE, typeof(string));
			table.Columns.Add(I_ITEMZL_GRADE, typeof(string));
			table.Columns.Add(I_ITEMZL_PAYRATE, typeof(string));
			table.Columns.Add(I_ITEMZL_PRE1, typeof(string));
			table.Columns.Add(I_ITEMZL_PRE2, typeof(string));
			table.Columns.Add(I_ITEMZL_PRE3, typeof(string));
			table.Columns.Add(I_ITEMZL_PRE4, typeof(string));
			table.Columns.Add(I_ITEMZL_PRE5, typeof(string));
			table.Columns.Add(I_ITEMZL_OPID, typeof(string));
			// The only DateTime column; a string assigned here must convert to a date or the
			// assignment is rejected.
			table.Columns.Add(I_ITEMZL_TRANDT, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
