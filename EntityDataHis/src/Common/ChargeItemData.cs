/*
 * Builds an in-memory DataSet that holds one empty table, D_SUMMARY_INFO, with 44 typed columns.
 * The public constants carry the column names, so code that fills or reads rows can avoid
 * repeating literals. The parameterless constructor calls BuildDataTables to create and register
 * the table, while the serialization constructor defers to the DataSet base and builds nothing.
 * Most columns are string; the price, flag and date columns use decimal, int and DateTime, which
 * decides what values a row will accept.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the D_SUMMARY_INFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ChargeItemData : DataSet
	{
		#region D_SUMMARY_INFO
		/// <summary>
		/// Each constant's value is the bare column name, without the table prefix that appears in
		/// the constant's identifier.
		/// </summary>
		public const string D_SUMMARY_INFO_MEDORDNAME = "MEDORDNAME";
		public const string D_SUMMARY_INFO_MEDORDID = "MEDORDID";
		public const string D_SUMMARY_INFO_CHARGEITEM = "CHARGEITEM";
		public const string D_SUMMARY_INFO_ITEMID = "ITEMID";
		public const string D_SUMMARY_INFO_SUMMARY = "SUMMARY";
		public const string D_SUMMARY_INFO_INHOSINVOICEID = "INHOSINVOICEID";
		public const string D_SUMMARY_INFO_MEDICAREPRICEFIXING = "MEDICAREPRICEFIXING";
		public const string D_SUMMARY_INFO_TRADENAME = "TRADENAME";
		public const string D_SUMMARY_INFO_TOPRETAILPRICE = "TOPRETAILPRICE";
		public const string D_SUMMARY_INFO_LEECHDOMDETAILNO = "LEECHDOMDETAILNO";
		public const string D_SUMMARY_INFO_UNIT = "UNIT";
		public const string D_SUMMARY_INFO_LEECHDOMCLASS = "LEECHDOMCLASS";
		public const string D_SUMMARY_INFO_LEECHDOMNO = "LEECHDOMNO";
		public const string D_SUMMARY_INFO_CODENO = "CODENO";
		public const string D_SUMMARY_INFO_SPELLNO = "SPELLNO";
		public const string D_SUMMARY_INFO_CUSTOMNO = "CUSTOMNO";
		public const string D_SUMMARY_INFO_STROKENO = "STROKENO";
		public const string D_SUMMARY_INFO_REPORTITEM = "REPORTITEM";
		public const string D_SUMMARY_INFO_LISITEM = "LISITEM";
		public const string D_SUMMARY_INFO_ROLLTYPE = "ROLLTYPE";
		public const string D_SUMMARY_INFO_UNITPRICE = "UNITPRICE";
		public const string D_SUMMARY_INFO_SUBJECTID = "SUBJECTID";
		public const string D_SUMMARY_INFO_CURRENCYNAME = "CURRENCYNAME";
		public const string D_SUMMARY_INFO_SPECS = "SPECS";
		public const string D_SUMMARY_INFO_FIXEDPRICE = "FIXEDPRICE";
		public const string D_SUMMARY_INFO_TYPE = "TYPE";
		public const string D_SUMMARY_INFO_CHECKITEM = "CHECKITEM";
		public const string D_SUMMARY_INFO_EXPLAIN1 = "EXPLAIN1";
		public const string D_SUMMARY_INFO_EXPLAIN2 = "EXPLAIN2";
		public const string D_SUMMARY_INFO_EXPLAIN3 = "EXPLAIN3";
		public const string D_SUMMARY_INFO_ESPECIALCHECK = "ESPECIALCHECK";
		public const string D_SUMMARY_INFO_CLINICINVOICEID = "CLINICINVOICEID";
		public const string D_SUMMARY_INFO_STOPFLAG = "STOPFLAG";
		public const string D_SUMMARY_INFO_RETAILPRICE = "RETAILPRICE";
		public const string D_SUMMARY_INFO_CREATEDATE = "CREATEDATE";
		public const string D_SUMMARY_INFO_CREATEOPERATOR = "CREATEOPERATOR";
		public const string D_SUMMARY_INFO_ACCESSIONMODALITY = "ACCESSIONMODALITY";
		public const string D_SUMMARY_INFO_ETIOLOGYCHECK = "ETIOLOGYCHECK";
		public const string D_SUMMARY_INFO_NMEDICARETYPE = "NMEDICARETYPE";
		public const string D_SUMMARY_INFO_EDITDATE = "EDITDATE";
		public const string D_SUMMARY_INFO_EDITOPERATOR = "EDITOPERATOR";
		public const string D_SUMMARY_INFO_OWNTYPE = "OWNTYPE";
		public const string D_SUMMARY_INFO_ATTITEMID = "ATTITEMID";
		public const string D_SUMMARY_INFO_PERCENT = "PERCENT";
		#endregion

		/// <summary>
		/// Holds the table made by BuildDataTables; it is used only inside that method and stays
		/// null after deserialization.
		/// </summary>
		DataTable table = null;

		public ChargeItemData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Used when the DataSet is deserialized: the base constructor restores the serialized
		/// tables, so BuildDataTables is not called and no second D_SUMMARY_INFO table is added.
		/// </summary>
		protected ChargeItemData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Adds the columns in the order of the constants, so ordinals follow that order
		/// (MEDORDNAME is 0, PERCENT is 43), then registers the table in Tables under the name
		/// D_SUMMARY_INFO.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("D_SUMMARY_INFO");
			table.Columns.Add(D_SUMMARY_INFO_MEDORDNAME, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_MEDORDID, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_CHARGEITEM, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_ITEMID, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_SUMMARY, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_INHOSINVOICEID, typeof(string));
			// Decimal column: a DataRow converts assigned values to decimal, and a value that
			// cannot convert raises an exception instead of being stored as text.
			table.Columns.Add(D_SUMMARY_INFO_MEDICAREPRICEFIXING, typeof(decimal));
			table.Columns.Add(D_SUMMARY_INFO_TRADENAME, typeof(string));
			// TOPRETAILPRICE is string-typed, unlike RETAILPRICE and UNITPRICE, so reading it
			// yields text that callers must parse before any arithmetic.
			table.Columns.Add(D_SUMMARY_INFO_TOPRETAILPRICE, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_LEECHDOMDETAILNO, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_UNIT, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_LEECHDOMCLASS, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_LEECHDOMNO, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_CODENO, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_SPELLNO, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_CUSTOMNO, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_STROKENO, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_REPORTITEM, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_LISITEM, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_ROLLTYPE, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_UNITPRICE, typeof(decimal));
			table.Columns.Add(D_SUMMARY_INFO_SUBJECTID, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_CURRENCYNAME, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_SPECS, typeof(string));
			// FIXEDPRICE and STOPFLAG are int columns; an unassigned cell reads as DBNull.Value,
			// not 0.
			table.Columns.Add(D_SUMMARY_INFO_FIXEDPRICE, typeof(int));
			table.Columns.Add(D_SUMMARY_INFO_TYPE, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_CHECKITEM, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_EXPLAIN1, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_EXPLAIN2, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_EXPLAIN3, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_ESPECIALCHECK, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_CLINICINVOICEID, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_STOPFLAG, typeof(int));
			table.Columns.Add(D_SUMMARY_INFO_RETAILPRICE, typeof(decimal));
			// CREATEDATE and EDITDATE hold DateTime values; like every column here, a cell left
			// unset reads as DBNull.Value.
			table.Columns.Add(D_SUMMARY_INFO_CREATEDATE, typeof(DateTime));
			table.Columns.Add(D_SUMMARY_INFO_CREATEOPERATOR, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_ACCESSIONMODALITY, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_ETIOLOGYCHECK, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_NMEDICARETYPE, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_EDITDATE, typeof(DateTime));
			table.Columns.Add(D_SUMMARY_INFO_EDITOPERATOR, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_OWNTYPE, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_ATTITEMID, typeof(string));
			// PERCENT is string-typed, so a numeric value assigned to it is stored and read back
			// in its string form.
			table.Columns.Add(D_SUMMARY_INFO_PERCENT, typeof(string));
			Tables.Add(table);
		}
	}
}
