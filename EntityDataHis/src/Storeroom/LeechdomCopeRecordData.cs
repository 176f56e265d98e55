/*
 * Defines a DataSet with two tables for supplier payment vouchers: T_LEECHDOM_COPERECORD, keyed on
 * VOUCHERNO, and T_LEECHDOM_PAYMENTDETAIL, keyed on VOUCHERNO plus BILLNO. The public constructor
 * builds the empty schema through BuildDataTables. The serialization constructor instead lets the
 * base DataSet restore tables and rows. The private fields are only scratch space used while the
 * schema is built.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Collections;

namespace EntityData.His.Storeroom {
	/// <summary>
	/// LeechdomCopeRecord
	/// </summary>	
	[Serializable]	
	[DesignerCategory("Code")]
	public class LeechdomCopeRecordData : DataSet {
		/// <summary>
		/// Column names for the header table; BuildDataTables adds columns under these strings, so
		/// renaming a value renames the column.
		/// </summary>
		public const string T_LEECHDOM_COPERECORD_VOUCHERNO = "VOUCHERNO";
		public const string T_LEECHDOM_COPERECORD_SUPPLIERSID = "SUPPLIERSID";
		public const string T_LEECHDOM_COPERECORD_DRUGETYPE = "DRUGETYPE";
		public const string T_LEECHDOM_COPERECORD_VOUCHERDATE = "VOUCHERDATE";
		public const string T_LEECHDOM_COPERECORD_COPEMONEY = "COPEMONEY";
		public const string T_LEECHDOM_COPERECORD_PAYMENTMONEY = "PAYMENTMONEY";
		public const string T_LEECHDOM_COPERECORD_BALANCEMONEY = "BALANCEMONEY";

		/// <summary>
		/// Holds the same string as the header's VOUCHERNO constant, so both tables carry a column
		/// of that name.
		/// </summary>
		public const string T_LEECHDOM_PAYMENTDETAIL_VOUCHERNO = "VOUCHERNO";
		public const string T_LEECHDOM_PAYMENTDETAIL_BILLNO = "BILLNO";
		public const string T_LEECHDOM_PAYMENTDETAIL_SUMMARY = "SUMMARY";
		public const string T_LEECHDOM_PAYMENTDETAIL_PAYMENTTYPE = "PAYMENTTYPE";
		public const string T_LEECHDOM_PAYMENTDETAIL_BEGININGBORROWING = "BEGININGBORROWING";
		public const string T_LEECHDOM_PAYMENTDETAIL_LEADMONEY = "LEADMONEY";
		public const string T_LEECHDOM_PAYMENTDETAIL_TERMENDBORROWING = "TERMENDBORROWING";
		public const string T_LEECHDOM_PAYMENTDETAIL_TERMENDBALANCE = "TERMENDBALANCE";
		public const string T_LEECHDOM_PAYMENTDETAIL_BEGININGBALANCE = "BEGININGBALANCE";
		public const string T_LEECHDOM_PAYMENTDETAIL_BORROWMONEY = "BORROWMONEY";
		public const string T_LEECHDOM_PAYMENTDETAIL_OPERATEDYEAR = "OPERATEDYEAR";

		/// <summary>
		/// Scratch references reused for both tables; after construction, table points at the
		/// detail table.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;


		/// <summary>
		/// Skips BuildDataTables because the base constructor rebuilds the tables from the
		/// serialized data, and adding them again would clash on table names.
		/// </summary>
		private LeechdomCopeRecordData(SerializationInfo info, StreamingContext context) : base(info, context){}

		public LeechdomCopeRecordData() {
			BuildDataTables();
		}

		
		private void BuildDataTables() {
			table = new DataTable("T_LEECHDOM_COPERECORD");
			table.Columns.Add("VOUCHERNO",typeof(int));
			table.Columns.Add(T_LEECHDOM_COPERECORD_SUPPLIERSID,typeof(string));
			table.Columns.Add(T_LEECHDOM_COPERECORD_DRUGETYPE,typeof(string));
			table.Columns.Add(T_LEECHDOM_COPERECORD_VOUCHERDATE,typeof(DateTime));
			table.Columns.Add(T_LEECHDOM_COPERECORD_COPEMONEY,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_COPERECORD_PAYMENTMONEY,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_COPERECORD_BALANCEMONEY,typeof(decimal));
			list = new ArrayList();
			// The key column is collected into an ArrayList and converted to DataColumn[]; setting
			// PrimaryKey makes VOUCHERNO unique and non-null, so a second row with voucher 7
			// throws.
			col = table.Columns["VOUCHERNO"];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			Tables.Add(table);

			// Reassigns table and, below, list, so the header key columns do not leak into this
			// table's key.
			table = new DataTable("T_LEECHDOM_PAYMENTDETAIL");
			table.Columns.Add("VOUCHERNO",typeof(int));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BILLNO,typeof(string));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_SUMMARY,typeof(string));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_PAYMENTTYPE,typeof(string));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BEGININGBORROWING,typeof(string));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_LEADMONEY,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_TERMENDBORROWING,typeof(string));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_TERMENDBALANCE,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BEGININGBALANCE,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BORROWMONEY,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_OPERATEDYEAR,typeof(string));
			list = new ArrayList();
			col = table.Columns["VOUCHERNO"];
			list.Add(col);
			// Composite key: voucher 5 may hold bills "A" and "B", but a second (5, "A") row is
			// rejected.
			col = table.Columns[T_LEECHDOM_PAYMENTDETAIL_BILLNO];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}

}
