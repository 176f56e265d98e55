/*
 * Defines a DataSet holding one H_INHOSCHARGE_DETAIL_HANG table of 28 columns, named by public
 * constants and added in the same order. The public constructor calls BuildDataTables, which
 * creates the table, adds each column with its CLR type and then registers the table in Tables.
 * The protected constructor serves runtime serialization. The DataSet base restores tables from
 * the serialized data, BuildDataTables does not run, and the table field stays null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// Typed DataSet for the H_INHOSCHARGE_DETAIL_HANG table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InHosChargeDetailHangData : DataSet
	{
		#region H_INHOSCHARGE_DETAIL_HANG
		/// <summary>
		/// Each constant is the bare name given to its DataColumn, so
		/// row[H_INHOSCHARGE_DETAIL_HANG_MONEY] reads the column MONEY.
		/// </summary>
		public const string H_INHOSCHARGE_DETAIL_HANG_HANGITEMID = "HANGITEMID";
		public const string H_INHOSCHARGE_DETAIL_HANG_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_INHOSCHARGE_DETAIL_HANG_DIAGNOSEID = "DIAGNOSEID";
		public const string H_INHOSCHARGE_DETAIL_HANG_INHOSID = "INHOSID";
		public const string H_INHOSCHARGE_DETAIL_HANG_CASHDEFRAY = "CASHDEFRAY";
		public const string H_INHOSCHARGE_DETAIL_HANG_ACCOUNTDEFRAY = "ACCOUNTDEFRAY";
		public const string H_INHOSCHARGE_DETAIL_HANG_DISCOUNTPAY = "DISCOUNTPAY";
		public const string H_INHOSCHARGE_DETAIL_HANG_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string H_INHOSCHARGE_DETAIL_HANG_HANGID = "HANGID";
		public const string H_INHOSCHARGE_DETAIL_HANG_BILLID = "BILLID";
		public const string H_INHOSCHARGE_DETAIL_HANG_ITEMID = "ITEMID";
		/// <summary>
		/// UNITPRICE, AMOUNT and MONEY are kept as separate values, and nothing in this class
		/// derives MONEY from the other two.
		/// </summary>
		public const string H_INHOSCHARGE_DETAIL_HANG_UNITPRICE = "UNITPRICE";
		public const string H_INHOSCHARGE_DETAIL_HANG_AMOUNT = "AMOUNT";
		public const string H_INHOSCHARGE_DETAIL_HANG_MONEY = "MONEY";
		public const string H_INHOSCHARGE_DETAIL_HANG_BILLOFOFFICEID = "BILLOFOFFICEID";
		/// <summary>
		/// EXECOFFICE and EXECOFFICEID are two separate string columns.
		/// </summary>
		public const string H_INHOSCHARGE_DETAIL_HANG_EXECOFFICE = "EXECOFFICE";
		public const string H_INHOSCHARGE_DETAIL_HANG_OCCUROFFICEID = "OCCUROFFICEID";
		public const string H_INHOSCHARGE_DETAIL_HANG_BILLOFDOCTORID = "BILLOFDOCTORID";
		public const string H_INHOSCHARGE_DETAIL_HANG_OPERATEDATE = "OPERATEDATE";
		public const string H_INHOSCHARGE_DETAIL_HANG_OPERATORID = "OPERATORID";
		public const string H_INHOSCHARGE_DETAIL_HANG_ACCOUNTSTYPE = "ACCOUNTSTYPE";
		public const string H_INHOSCHARGE_DETAIL_HANG_SELFMONEYPAY = "SELFMONEYPAY";
		public const string H_INHOSCHARGE_DETAIL_HANG_CANCELMARK = "CANCELMARK";
		public const string H_INHOSCHARGE_DETAIL_HANG_HANGTIME = "HANGTIME";
		public const string H_INHOSCHARGE_DETAIL_HANG_EXECOFFICEID = "EXECOFFICEID";
		public const string H_INHOSCHARGE_DETAIL_HANG_CHARGEITEM = "CHARGEITEM";
		public const string H_INHOSCHARGE_DETAIL_HANG_UNIT = "UNIT";
		public const string H_INHOSCHARGE_DETAIL_HANG_SUMMARY = "SUMMARY";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables.
		/// </summary>
		DataTable table = null;

		public InHosChargeDetailHangData()
		{
			BuildDataTables();
		}

		protected InHosChargeDetailHangData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_INHOSCHARGE_DETAIL_HANG");
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_HANGITEMID, typeof(string));
			// CURRENTINHOSMARK and CANCELMARK are the int columns, so setting either to a string
			// that isn't a number throws.
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_DIAGNOSEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_INHOSID, typeof(string));
			// CASHDEFRAY, ACCOUNTDEFRAY, DISCOUNTPAY, UNITPRICE, AMOUNT, MONEY and SELFMONEYPAY
			// are decimal, so cents stay exact; 3 times 0.10 gives 0.30 with no rounding drift.
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_CASHDEFRAY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_ACCOUNTDEFRAY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_DISCOUNTPAY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_HANGID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_BILLID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_ITEMID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_UNITPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_AMOUNT, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_MONEY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_BILLOFOFFICEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_EXECOFFICE, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_OCCUROFFICEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_BILLOFDOCTORID, typeof(string));
			// OPERATEDATE and HANGTIME are the DateTime columns, and either may hold DBNull
			// because a DataColumn allows null by default.
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_OPERATORID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_ACCOUNTSTYPE, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_SELFMONEYPAY, typeof(decimal));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_CANCELMARK, typeof(int));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_HANGTIME, typeof(DateTime));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_EXECOFFICEID, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_CHARGEITEM, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_UNIT, typeof(string));
			table.Columns.Add(H_INHOSCHARGE_DETAIL_HANG_SUMMARY, typeof(string));
			// The table is reachable through Tables only after this call.
			Tables.Add(table);
		}
	}
}
