/*
 * Builds a DataSet with one table, P_LEECHDOMECIPEINFO, of fourteen columns: nine text, four
 * decimal and one DateTime. The public constructor creates the table. A deserialized instance gets
 * its tables from the DataSet base instead. The constants are the column names, so rows can be
 * read or written by name without repeating literals.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the P_LEECHDOMECIPEINFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class LeechdomEcipeInfoData : DataSet
	{
		#region P_LEECHDOMECIPEINFO
		public const string P_LEECHDOMECIPEINFO_REGISTERID = "REGISTERID";
		public const string P_LEECHDOMECIPEINFO_ECIPENUM = "ECIPENUM";
		public const string P_LEECHDOMECIPEINFO_DETAILNO = "DETAILNO";
		public const string P_LEECHDOMECIPEINFO_DIAGNOSEID = "DIAGNOSEID";
		public const string P_LEECHDOMECIPEINFO_LEECHDOMNO = "LEECHDOMNO";
		public const string P_LEECHDOMECIPEINFO_UNITPRICE = "UNITPRICE";
		public const string P_LEECHDOMECIPEINFO_AMOUNT = "AMOUNT";
		public const string P_LEECHDOMECIPEINFO_DOSAGE = "DOSAGE";
		public const string P_LEECHDOMECIPEINFO_MONEY = "MONEY";
		public const string P_LEECHDOMECIPEINFO_SUMMARY = "SUMMARY";
		public const string P_LEECHDOMECIPEINFO_OPERATORID = "OPERATORID";
		public const string P_LEECHDOMECIPEINFO_OPERATEDATE = "OPERATEDATE";
		public const string P_LEECHDOMECIPEINFO_RECORDSTATE = "RECORDSTATE";
		public const string P_LEECHDOMECIPEINFO_STOREROOMID = "STOREROOMID";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables, so it stays null after deserialization.
		/// </summary>
		DataTable table = null;

		public LeechdomEcipeInfoData()
		{
			BuildDataTables();
		}

		protected LeechdomEcipeInfoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("P_LEECHDOMECIPEINFO");
			table.Columns.Add(P_LEECHDOMECIPEINFO_REGISTERID, typeof(string));
			table.Columns.Add(P_LEECHDOMECIPEINFO_ECIPENUM, typeof(string));
			table.Columns.Add(P_LEECHDOMECIPEINFO_DETAILNO, typeof(string));
			table.Columns.Add(P_LEECHDOMECIPEINFO_DIAGNOSEID, typeof(string));
			table.Columns.Add(P_LEECHDOMECIPEINFO_LEECHDOMNO, typeof(string));
			// UNITPRICE, AMOUNT, DOSAGE and MONEY are decimal, so fractional quantities and prices
			// keep exact digits. Nothing here derives MONEY from UNITPRICE and AMOUNT; whoever
			// fills a row sets each value.
			table.Columns.Add(P_LEECHDOMECIPEINFO_UNITPRICE, typeof(decimal));
			table.Columns.Add(P_LEECHDOMECIPEINFO_AMOUNT, typeof(decimal));
			table.Columns.Add(P_LEECHDOMECIPEINFO_DOSAGE, typeof(decimal));
			table.Columns.Add(P_LEECHDOMECIPEINFO_MONEY, typeof(decimal));
			table.Columns.Add(P_LEECHDOMECIPEINFO_SUMMARY, typeof(string));
			table.Columns.Add(P_LEECHDOMECIPEINFO_OPERATORID, typeof(string));
			// OPERATEDATE is the single DateTime column, while RECORDSTATE is stored as text
			// rather than as a number.
			table.Columns.Add(P_LEECHDOMECIPEINFO_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(P_LEECHDOMECIPEINFO_RECORDSTATE, typeof(string));
			table.Columns.Add(P_LEECHDOMECIPEINFO_STOREROOMID, typeof(string));
			// The table has no primary key or constraints, so duplicate detail rows are allowed
			// and Rows.Find cannot be used on it.
			Tables.Add(table);
		}
	}
}
