/*
 * Defines a one-table DataSet whose T_DISCOUNTCARDS table holds discount-card rows. The column
 * names are exposed as constants, so callers index rows by the same strings the table is built
 * with. The public constructor builds the schema, while the serialization constructor restores the
 * tables from the serialized data instead.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_DISCOUNTCARDS table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class DiscountCardsData : DataSet
	{
		#region T_DISCOUNTCARDS
		public const string T_DISCOUNTCARDS_CARDTYPEID = "CARDTYPEID";
		public const string T_DISCOUNTCARDS_DISABLE = "DISABLE";
		public const string T_DISCOUNTCARDS_DISCOUNTRATE = "DISCOUNTRATE";
		public const string T_DISCOUNTCARDS_FEETYPEID = "FEETYPEID";
		public const string T_DISCOUNTCARDS_ID = "ID";
		public const string T_DISCOUNTCARDS_ITEMID = "ITEMID";
		public const string T_DISCOUNTCARDS_OPERATEDATE = "OPERATEDATE";
		public const string T_DISCOUNTCARDS_OPERATORID = "OPERATORID";
		public const string T_DISCOUNTCARDS_USEOFREGIONAL = "USEOFREGIONAL";
		public const string T_DISCOUNTCARDS_DISCOUNTTYPE = "DISCOUNTTYPE";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables, so an instance made by the serialization constructor leaves
		/// it null; reach the table through Tables there.
		/// </summary>
		DataTable table = null;

		public DiscountCardsData()
		{
			BuildDataTables();
		}

		protected DiscountCardsData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_DISCOUNTCARDS");
			table.Columns.Add(T_DISCOUNTCARDS_CARDTYPEID, typeof(string));
			table.Columns.Add(T_DISCOUNTCARDS_DISABLE, typeof(string));
			// DISCOUNTRATE is a text column, so sorting or comparing it in a view compares
			// strings: "10" comes before "9".
			table.Columns.Add(T_DISCOUNTCARDS_DISCOUNTRATE, typeof(string));
			table.Columns.Add(T_DISCOUNTCARDS_FEETYPEID, typeof(string));
			table.Columns.Add(T_DISCOUNTCARDS_ID, typeof(string));
			table.Columns.Add(T_DISCOUNTCARDS_ITEMID, typeof(string));
			table.Columns.Add(T_DISCOUNTCARDS_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(T_DISCOUNTCARDS_OPERATORID, typeof(string));
			table.Columns.Add(T_DISCOUNTCARDS_USEOFREGIONAL, typeof(string));
			table.Columns.Add(T_DISCOUNTCARDS_DISCOUNTTYPE, typeof(string));
			Tables.Add(table);
		}
	}
}
