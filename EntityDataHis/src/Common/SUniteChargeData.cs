/*
 * Defines a DataSet for one table, S_UNITE_CHARGE, of thirty columns mixing strings, decimals and
 * integers, keyed on UNITECODE, SUMMARYID and CODEID together. The public constructor calls
 * BuildDataTables, which adds every column in a fixed order, collects the three key columns into
 * list in key order, converts that list to an array for PrimaryKey and then adds the table to the
 * set. The private constructor is used when an instance is deserialized and takes its schema from
 * the stream.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;
namespace EntityData.His.Common {
	[Serializable()]
	[DesignerCategory("Code")]
	public class SUniteChargeData : DataSet {
		public SUniteChargeData() {
			this.BuildDataTables();
		}
		/// <summary>
		/// Leaves table, col and list unset; nothing in this class reads them after construction.
		/// </summary>
		private SUniteChargeData(SerializationInfo info, StreamingContext context): base(info, context) {
		}
		public const string S_UNITE_CHARGE_UNITECODE = "UNITECODE";
		public const string S_UNITE_CHARGE_CODEID = "CODEID";
		public const string S_UNITE_CHARGE_AMOUNT = "AMOUNT";
		public const string S_UNITE_CHARGE_DOSECOUNT = "DOSECOUNT";
		public const string S_UNITE_CHARGE_EXECOFFICEID = "EXECOFFICEID";
		public const string S_UNITE_CHARGE_FREQID = "FREQID";
		public const string S_UNITE_CHARGE_UNITENAME = "UNITENAME";
		public const string S_UNITE_CHARGE_SPELLNO = "SPELLNO";
		public const string S_UNITE_CHARGE_CUSTOMNO = "CUSTOMNO";
		public const string S_UNITE_CHARGE_STROKENO = "STROKENO";
		public const string S_UNITE_CHARGE_SUMMARYID = "SUMMARYID";
		public const string S_UNITE_CHARGE_USAGEID = "USAGEID";
		public const string S_UNITE_CHARGE_DOSE = "DOSE";
		public const string S_UNITE_CHARGE_DOSEUNIT = "DOSEUNIT";
		public const string S_UNITE_CHARGE_TOTALAMOUNT = "TOTALAMOUNT";
		public const string S_UNITE_CHARGE_OWER = "OWER";
		public const string S_UNITE_CHARGE_USINGSUBSYS = "USINGSUBSYS";
		public const string S_UNITE_CHARGE_UNITECLASS = "UNITECLASS";
		public const string S_UNITE_CHARGE_CHECKITEMID = "CHECKITEMID";
		public const string S_UNITE_CHARGE_USEDAYS = "USEDAYS";
		public const string S_UNITE_CHARGE_EXECOFFICE = "EXECOFFICE";
		public const string S_UNITE_CHARGE_USAGE = "USAGE";
		public const string S_UNITE_CHARGE_CHARGEITEM = "CHARGEITEM";
		public const string S_UNITE_CHARGE_CHECKITEM = "CHECKITEM";
		public const string S_UNITE_CHARGE_FREQ = "FREQ";
		public const string S_UNITE_CHARGE_SUMMARY = "SUMMARY";
		public const string S_UNITE_CHARGE_ADVICE = "ADVICE";
		public const string S_UNITE_CHARGE_SPECS = "SPECS";
		public const string S_UNITE_CHARGE_GROUPNUM = "GROUPNUM";
		public const string S_UNITE_CHARGE_UNITEORDER = "UNITEORDER";
		/// <summary>
		/// Scratch fields used only while BuildDataTables runs; col is reassigned for each key
		/// column and list gathers them.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private void BuildDataTables() {
			this.table = new DataTable("S_UNITE_CHARGE");
			// Column order here fixes positional access: Rows.Add(object[]) and ItemArray follow
			// it, so UNITECODE is index 0, CODEID 1 and SUMMARYID 10, and inserting a column
			// earlier shifts every later index.
			this.table.Columns.Add(S_UNITE_CHARGE_UNITECODE, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_CODEID, typeof(string));
			// AMOUNT, DOSE and TOTALAMOUNT are Decimal and DOSECOUNT, UNITECLASS, USEDAYS,
			// GROUPNUM and UNITEORDER are Int32; a value that cannot be converted to its column's
			// type is rejected when assigned.
			this.table.Columns.Add(S_UNITE_CHARGE_AMOUNT, typeof(System.Decimal));
			this.table.Columns.Add(S_UNITE_CHARGE_DOSECOUNT, typeof(System.Int32));
			this.table.Columns.Add(S_UNITE_CHARGE_EXECOFFICEID, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_FREQID, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_UNITENAME, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_SPELLNO, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_CUSTOMNO, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_STROKENO, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_SUMMARYID, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_USAGEID, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_DOSE, typeof(System.Decimal));
			this.table.Columns.Add(S_UNITE_CHARGE_DOSEUNIT, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_TOTALAMOUNT, typeof(System.Decimal));
			this.table.Columns.Add(S_UNITE_CHARGE_OWER, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_USINGSUBSYS, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_UNITECLASS, typeof(int));
			this.table.Columns.Add(S_UNITE_CHARGE_CHECKITEMID, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_USEDAYS, typeof(System.Int32));
			this.table.Columns.Add(S_UNITE_CHARGE_EXECOFFICE, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_USAGE, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_CHARGEITEM, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_CHECKITEM, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_FREQ, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_SUMMARY, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_ADVICE, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_SPECS, typeof(string));
			this.table.Columns.Add(S_UNITE_CHARGE_GROUPNUM, typeof(System.Int32));
			this.table.Columns.Add(S_UNITE_CHARGE_UNITEORDER, typeof(System.Int32));
			// The key order is UNITECODE, SUMMARYID, CODEID, unlike the column order, so Rows.Find
			// takes its values in that order, as new object[] { unit, summary, code }.
			this.list = new ArrayList();
			this.col = this.table.Columns[S_UNITE_CHARGE_UNITECODE];
			this.list.Add(this.col);
			this.col = this.table.Columns[S_UNITE_CHARGE_SUMMARYID];
			this.list.Add(this.col);
			this.col = this.table.Columns[S_UNITE_CHARGE_CODEID];
			this.list.Add(this.col);
			// Uniqueness holds on the triple: two rows may share UNITECODE and SUMMARYID if CODEID
			// differs, and none of the three may be null.
			this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
			this.Tables.Add(this.table);
		}
	}
}
