/*
 * Defines an untyped DataSet holding one table, C_BATMEDORD, whose schema is built in code. The
 * public constants give each column's name, so callers read and write row values through them
 * instead of literal strings. The default constructor runs BuildDataTables once to add the
 * columns, set the two-column primary key and register the table. The private serialization
 * constructor instead lets the DataSet base rebuild the schema and rows from the serialized
 * stream.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	/// <summary>
	/// C_BATMEDORD
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class BatMedOrdData : System.Data.DataSet
	{
		/// <summary>
		/// Working fields used only while the schema is built: table is the table being assembled,
		/// col holds each key column as it is looked up, and list collects the key columns before
		/// they become the PrimaryKey array.
		/// </summary>
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		/// <summary>
		/// Each constant is both the column name and the key for row access, e.g.
		/// row[BatMedOrdData.C_BATMEDORD_DOSE]; changing a value renames the column itself.
		/// </summary>
		public const string C_BATMEDORD_BATMEDORD = "BATMEDORD";
		public const string C_BATMEDORD_SPELLNO = "SPELLNO";
		public const string C_BATMEDORD_STROKENO = "STROKENO";
		public const string C_BATMEDORD_ITEMNO = "ITEMNO";
		public const string C_BATMEDORD_MEDORDTYPE = "MEDORDTYPE";
		public const string C_BATMEDORD_MEDORD = "MEDORD";
		public const string C_BATMEDORD_FREQID = "FREQID";
		public const string C_BATMEDORD_USAGEID = "USAGEID";
		public const string C_BATMEDORD_DOSE = "DOSE";
		public const string C_BATMEDORD_DOSEUNIT = "DOSEUNIT";
		public const string C_BATMEDORD_DOSECOUNT = "DOSECOUNT";
		public const string C_BATMEDORD_AMOUNT = "AMOUNT";
		public const string C_BATMEDORD_TOTALAMOUNT = "TOTALAMOUNT";
		public const string C_BATMEDORD_EXECOFFICEID = "EXECOFFICEID";
		public const string C_BATMEDORD_CHILDREN = "CHILDREN";
		public const string C_BATMEDORD_OUTHOSMED = "OUTHOSMED";
		public const string C_BATMEDORD_BATMEDORDID = "BATMEDORDID";
		public const string C_BATMEDORD_BATMEDORDMAINID = "BATMEDORDMAINID";
		public const string C_BATMEDORD_CODENO = "CODENO";
		public const string C_BATMEDORD_OPERATORID = "OPERATORID";
		public const string C_BATMEDORD_CUSTOMNO = "CUSTOMNO";
		public const string C_BATMEDORD_OWER = "OWER";
		public const string C_BATMEDORD_TYPEINTIME = "TYPEINTIME";
		public const string C_BATMEDORD_USEDAYS = "USEDAYS";
		public const string C_BATMEDORD_REMARK = "REMARK";

		public const string C_BATMEDORD_PERFORMFREQ = "PERFORMFREQ";
		public const string C_BATMEDORD_TIMES = "TIMES";
		public const string C_BATMEDORD_MEDUSAGE = "MEDUSAGE";
		public const string C_BATMEDORD_TYPE = "TYPE";
		public const string C_BATMEDORD_EXECOFFICENAME = "EXECOFFICENAME";
		public const string C_BATMEDORD_UNITPRICE = "UNITPRICE";

		public const string C_BATMEDORD_GROUPNUM = "GROUPNUM";

		/// <summary>
		/// C_BATMEDORD
		/// </summary>
		public BatMedOrdData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("C_BATMEDORD");
			table.Columns.Add(C_BATMEDORD_BATMEDORD, typeof(string));
			table.Columns.Add(C_BATMEDORD_SPELLNO, typeof(string));
			table.Columns.Add(C_BATMEDORD_STROKENO, typeof(string));
			table.Columns.Add(C_BATMEDORD_ITEMNO, typeof(string));
			table.Columns.Add(C_BATMEDORD_MEDORDTYPE, typeof(string));
			table.Columns.Add(C_BATMEDORD_MEDORD, typeof(string));
			table.Columns.Add(C_BATMEDORD_FREQID, typeof(string));
			table.Columns.Add(C_BATMEDORD_USAGEID, typeof(string));
			// The numeric columns are decimal (DOSE, DOSECOUNT, AMOUNT, TOTALAMOUNT, USEDAYS,
			// UNITPRICE) or int (TIMES, GROUPNUM), so a value assigned to one of them must convert
			// to that type or the assignment throws.
			table.Columns.Add(C_BATMEDORD_DOSE, typeof(decimal));
			table.Columns.Add(C_BATMEDORD_DOSEUNIT, typeof(string));
			table.Columns.Add(C_BATMEDORD_DOSECOUNT, typeof(decimal));
			table.Columns.Add(C_BATMEDORD_AMOUNT, typeof(decimal));
			table.Columns.Add(C_BATMEDORD_TOTALAMOUNT, typeof(decimal));
			table.Columns.Add(C_BATMEDORD_EXECOFFICEID, typeof(string));
			table.Columns.Add(C_BATMEDORD_CHILDREN, typeof(string));
			table.Columns.Add(C_BATMEDORD_OUTHOSMED, typeof(string));
			table.Columns.Add(C_BATMEDORD_BATMEDORDID, typeof(string));
			table.Columns.Add(C_BATMEDORD_CODENO, typeof(string));
			table.Columns.Add(C_BATMEDORD_OPERATORID, typeof(string));
			table.Columns.Add(C_BATMEDORD_CUSTOMNO, typeof(string));
			table.Columns.Add(C_BATMEDORD_OWER, typeof(string));
			table.Columns.Add(C_BATMEDORD_USEDAYS, typeof(decimal));
			table.Columns.Add(C_BATMEDORD_REMARK, typeof(string));
			table.Columns.Add(C_BATMEDORD_BATMEDORDMAINID, typeof(string));
			
			table.Columns.Add(C_BATMEDORD_PERFORMFREQ, typeof(string));
			table.Columns.Add(C_BATMEDORD_TIMES, typeof(int));
			
			table.Columns.Add(C_BATMEDORD_MEDUSAGE, typeof(string));
			table.Columns.Add(C_BATMEDORD_TYPE, typeof(string));
			table.Columns.Add(C_BATMEDORD_EXECOFFICENAME, typeof(string));
			table.Columns.Add(C_BATMEDORD_UNITPRICE, typeof(decimal));
			// TYPEINTIME is added here near the end, not where its constant is declared, so column
			// ordinals differ from the constant order; code that indexes columns by position must
			// follow this Add order.
			table.Columns.Add(C_BATMEDORD_TYPEINTIME, typeof(DateTime));
			table.Columns.Add(C_BATMEDORD_GROUPNUM, typeof(int));
			
			list = new ArrayList();
			col = table.Columns[C_BATMEDORD_BATMEDORDID];
			list.Add(col);
			col = table.Columns[C_BATMEDORD_BATMEDORDMAINID];
			list.Add(col);
			// The key is the pair BATMEDORDID then BATMEDORDMAINID. A row is rejected only when
			// both values match an existing row, and setting the key also makes both columns
			// reject null. Rows.Find expects the values in this order, e.g. Find(new object[] {
			// batMedOrdId, mainId }).
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		/// <summary>
		/// Serialization constructor; BuildDataTables is not called here, so the table comes only
		/// from the serialized data.
		/// </summary>
		private BatMedOrdData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
