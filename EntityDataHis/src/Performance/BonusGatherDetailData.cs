/*
 * Defines an empty PER_BONUSGATHER_DETAIL table of sixteen columns: text identifiers and labels,
 * an int HEADID and six decimal amount columns. The public constructor builds it through
 * BuildDataTables. The serialization constructor lets the DataSet base restore the tables and
 * leaves the table field null. Callers index rows with the constants, which are also the column
 * names.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Performance
{
	/// <summary>
	/// Typed DataSet for the PER_BONUSGATHER_DETAIL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class BonusGatherDetailData : DataSet
	{
		#region PER_BONUSGATHER_DETAIL
		public const string PER_BONUSGATHER_DETAIL_BONUSGATHERID = "BONUSGATHERID";
		public const string PER_BONUSGATHER_DETAIL_BONUSOBJECTCODE = "BONUSOBJECTCODE";
		public const string PER_BONUSGATHER_DETAIL_BONUSOBJECTNAME = "BONUSOBJECTNAME";
		public const string PER_BONUSGATHER_DETAIL_HEADID = "HEADID";
		public const string PER_BONUSGATHER_DETAIL_HEADNAME = "HEADNAME";
		public const string PER_BONUSGATHER_DETAIL_ITEMBONUS = "ITEMBONUS";
		public const string PER_BONUSGATHER_DETAIL_ITEMSUMAMOUNT = "ITEMSUMAMOUNT";
		public const string PER_BONUSGATHER_DETAIL_ITEMBONUSPOR = "ITEMBONUSPOR";
		public const string PER_BONUSGATHER_DETAIL_ITEMSUMMONEY = "ITEMSUMMONEY";
		public const string PER_BONUSGATHER_DETAIL_BONUSSUMMONEY = "BONUSSUMMONEY";
		public const string PER_BONUSGATHER_DETAIL_BONUSALLOTMONEY = "BONUSALLOTMONEY";
		public const string PER_BONUSGATHER_DETAIL_FORMSNAME = "FORMSNAME";
		public const string PER_BONUSGATHER_DETAIL_BONUSMONTH = "BONUSMONTH";
		public const string PER_BONUSGATHER_DETAIL_FORMSHEAD = "FORMSHEAD";
		/// <summary>
		/// ITEMSUM and BONUSSUM are text columns, unlike the decimal ITEMSUMMONEY and
		/// BONUSSUMMONEY, so values read from them need parsing before any arithmetic.
		/// </summary>
		public const string PER_BONUSGATHER_DETAIL_ITEMSUM = "ITEMSUM";
		public const string PER_BONUSGATHER_DETAIL_BONUSSUM = "BONUSSUM";
		#endregion

		DataTable table = null;

		public BonusGatherDetailData()
		{
			BuildDataTables();
		}

		protected BonusGatherDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("PER_BONUSGATHER_DETAIL");
			table.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSGATHERID, typeof(string));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSOBJECTCODE, typeof(string));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSOBJECTNAME, typeof(string));
			// HEADID is an int column, the same type as HEADID in HeadItemRelationsData. Text that
			// does not parse as an integer, such as "7a", makes the assignment throw.
			table.Columns.Add(PER_BONUSGATHER_DETAIL_HEADID, typeof(int));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_HEADNAME, typeof(string));
			// ITEMBONUS through BONUSALLOTMONEY are decimal. The table computes none of them from
			// the others, so every total holds only what a caller writes.
			table.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMBONUS, typeof(decimal));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMSUMAMOUNT, typeof(decimal));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMBONUSPOR, typeof(decimal));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMSUMMONEY, typeof(decimal));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSSUMMONEY, typeof(decimal));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSALLOTMONEY, typeof(decimal));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_FORMSNAME, typeof(string));
			// BONUSMONTH is stored as text, so sorting on it orders values by characters, not as
			// dates.
			table.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSMONTH, typeof(string));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_FORMSHEAD, typeof(string));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_ITEMSUM, typeof(string));
			table.Columns.Add(PER_BONUSGATHER_DETAIL_BONUSSUM, typeof(string));
			Tables.Add(table);
		}
	}
}
