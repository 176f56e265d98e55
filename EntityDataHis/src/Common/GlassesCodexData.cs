/*
 * Defines a one-table DataSet for O_GLASSESCODEX rows with fourteen columns and publishes each
 * column name as a constant for row indexing. The public constructor builds the schema. The
 * protected serialization constructor restores the tables from serialized data, so subclasses can
 * chain to it.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the O_GLASSESCODEX table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class GlassesCodexData : DataSet
	{
		#region O_GLASSESCODEX
		public const string O_GLASSESCODEX_BARCODE = "BARCODE";
		public const string O_GLASSESCODEX_BRAND = "BRAND";
		public const string O_GLASSESCODEX_BREED = "BREED";
		public const string O_GLASSESCODEX_BUYPRICE = "BUYPRICE";
		public const string O_GLASSESCODEX_ID = "ID";
		public const string O_GLASSESCODEX_MARK = "MARK";
		public const string O_GLASSESCODEX_NAME = "NAME";
		public const string O_GLASSESCODEX_RETAILPRICE = "RETAILPRICE";
		public const string O_GLASSESCODEX_SPECS = "SPECS";
		public const string O_GLASSESCODEX_TYPENO = "TYPENO";
		public const string O_GLASSESCODEX_UNIT = "UNIT";
		public const string O_GLASSESCODEX_WHOLESALEPRICE = "WHOLESALEPRICE";
		public const string O_GLASSESCODEX_SPELLNO = "SPELLNO";
		public const string O_GLASSESCODEX_CUSTOMNO = "CUSTOMNO";
		#endregion

		/// <summary>
		/// Assigned only by BuildDataTables, hence null after deserialization; the table is still
		/// reachable through Tables.
		/// </summary>
		DataTable table = null;

		public GlassesCodexData()
		{
			BuildDataTables();
		}

		protected GlassesCodexData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("O_GLASSESCODEX");
			table.Columns.Add(O_GLASSESCODEX_BARCODE, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_BRAND, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_BREED, typeof(string));
			// BUYPRICE, RETAILPRICE and WHOLESALEPRICE are the only decimal columns, so prices
			// compare and sum numerically, while every other column, including BARCODE and ID, is
			// text.
			table.Columns.Add(O_GLASSESCODEX_BUYPRICE, typeof(decimal));
			// No key is set on ID, so duplicate IDs are not rejected in memory.
			table.Columns.Add(O_GLASSESCODEX_ID, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_MARK, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_NAME, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_RETAILPRICE, typeof(decimal));
			table.Columns.Add(O_GLASSESCODEX_SPECS, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_TYPENO, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_UNIT, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_WHOLESALEPRICE, typeof(decimal));
			table.Columns.Add(O_GLASSESCODEX_SPELLNO, typeof(string));
			table.Columns.Add(O_GLASSESCODEX_CUSTOMNO, typeof(string));
			// Ordinals follow the Add order, from BARCODE at 0 to CUSTOMNO at 13; code that reads
			// columns by index depends on it.
			Tables.Add(table);
		}
	}
}
