/*
 * Builds a DataSet with one table, T_LEECHDOM_ACCOUNTDETAIL, keyed by the int column ID, and
 * exposes the column names as constants. The public constructor lays out the columns in a fixed
 * order and then sets the key. Deserialization instead restores schema and rows from the stream
 * without rebuilding. Two columns, RETAILPRICE and CHANGERATIO, are added under literal names and
 * have no constant.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// Serializable plus the private serialization constructor let the DataSet be serialized with
	/// its schema and rows.
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class LeechdomAccountDetailData :DataSet
	{
		/// <summary>
		/// Declaration order here differs from the order of Columns.Add, so column position must
		/// not be inferred from these constants; index rows by name.
		/// </summary>
		public const string T_LEECHDOM_ACCOUNTDETAIL_BORROWAMOUNT = "BORROWAMOUNT";
		public const string T_LEECHDOM_ACCOUNTDETAIL_BORROWLEAD = "BORROWLEAD";
		public const string T_LEECHDOM_ACCOUNTDETAIL_BORROWMONEY = "BORROWMONEY";
		public const string T_LEECHDOM_ACCOUNTDETAIL_BORROWRETAILPRICE = "BORROWRETAILPRICE";
		public const string T_LEECHDOM_ACCOUNTDETAIL_ID = "ID";
		public const string T_LEECHDOM_ACCOUNTDETAIL_LEADAMOUNT = "LEADAMOUNT";
		public const string T_LEECHDOM_ACCOUNTDETAIL_LEADMONEY = "LEADMONEY";
		public const string T_LEECHDOM_ACCOUNTDETAIL_LEADRETAILPRICE = "LEADRETAILPRICE";
		public const string T_LEECHDOM_ACCOUNTDETAIL_LEECHDOMNO = "LEECHDOMNO";
		public const string T_LEECHDOM_ACCOUNTDETAIL_MARK = "MARK";
		public const string T_LEECHDOM_ACCOUNTDETAIL_OFFICEID = "OFFICEID";
		public const string T_LEECHDOM_ACCOUNTDETAIL_OPERATEDATE = "OPERATEDATE";
		public const string T_LEECHDOM_ACCOUNTDETAIL_OPERATEDMONTH = "OPERATEDMONTH";
		public const string T_LEECHDOM_ACCOUNTDETAIL_OPERATEDYEAR = "OPERATEDYEAR";
		public const string T_LEECHDOM_ACCOUNTDETAIL_OPERATORID = "OPERATORID";
		public const string T_LEECHDOM_ACCOUNTDETAIL_STOREROOMID = "STOREROOMID";
		public const string T_LEECHDOM_ACCOUNTDETAIL_SUMMARY = "SUMMARY";
		public const string T_LEECHDOM_ACCOUNTDETAIL_TERMENDAMOUNT = "TERMENDAMOUNT";
		public const string T_LEECHDOM_ACCOUNTDETAIL_TERMENDMONEY = "TERMENDMONEY";
		public const string T_LEECHDOM_ACCOUNTDETAIL_VOUCHERNO = "VOUCHERNO";
		public const string T_LEECHDOM_ACCOUNTDETAIL_VOUCHERTYPE = "VOUCHERTYPE";
		public const string T_LEECHDOM_ACCOUNTDETAIL_LEECHDOMNAME = "LEECHDOMNAME";
		public const string T_LEECHDOM_ACCOUNTDETAIL_LEECHDOMCLASS = "LEECHDOMCLASS";
		public const string T_LEECHDOM_ACCOUNTDETAIL_SPECS = "SPECS";
		public const string T_LEECHDOM_ACCOUNTDETAIL_UNIT = "UNIT";
		public const string T_LEECHDOM_ACCOUNTDETAIL_PACK = "PACK";
		public const string T_LEECHDOM_ACCOUNTDETAIL_STARTDATETIME = "STARTDATETIME";
		public const string T_LEECHDOM_ACCOUNTDETAIL_ENDDATETIME = "ENDDATETIME";
		public const string T_LEECHDOM_ACCOUNTDETAIL_STOCKUNITID = "STOCKUNITID";
		public const string T_LEECHDOM_ACCOUNTDETAIL_OPERATIONDATE = "OPERATIONDATE";
		public const string T_LEECHDOM_ACCOUNTDETAIL_BORROWPACKAMOUNT = "BORROWPACKAMOUNT";
		public const string T_LEECHDOM_ACCOUNTDETAIL_LEADPACKAMOUNT = "LEADPACKAMOUNT";
		public const string T_LEECHDOM_ACCOUNTDETAIL_TERMENDPACKAMOUNT = "TERMENDPACKAMOUNT";
		public const string T_LEECHDOM_ACCOUNTDETAIL_BORROWPACKRETAILPRICE = "BORROWPACKRETAILPRICE";
		public const string T_LEECHDOM_ACCOUNTDETAIL_LEADPACKRETAILPRICE = "LEADPACKRETAILPRICE";


		/// <summary>
		/// Scratch fields filled only while BuildDataTables runs, and left null after deserializing
		/// construction.
		/// </summary>
		private System.Data.DataTable table;
		private DataColumn col;
		private ArrayList list;

		public LeechdomAccountDetailData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Schema and rows come from the serialized data. Running BuildDataTables here would try to
		/// add a second table with the same name and throw.
		/// </summary>
		private LeechdomAccountDetailData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_LEECHDOM_ACCOUNTDETAIL");
			// BORROWAMOUNT, LEADAMOUNT and TERMENDAMOUNT hold whole numbers, so fractional
			// quantities cannot be stored. The matching money columns are decimal.
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_BORROWAMOUNT,typeof(int));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_BORROWLEAD,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_BORROWMONEY,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_BORROWRETAILPRICE,typeof(decimal));
			// ID is the sole key column, so every row needs a distinct, non-null int here.
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_ID,typeof(int));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_LEADAMOUNT,typeof(int));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_LEADMONEY,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_LEADRETAILPRICE,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_LEECHDOMNO,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_MARK,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_OFFICEID,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_OPERATEDATE,typeof(DateTime));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_OPERATEDMONTH,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_OPERATEDYEAR,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_OPERATORID,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_STOREROOMID,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_SUMMARY,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_TERMENDAMOUNT,typeof(int));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_TERMENDMONEY,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_VOUCHERNO,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_VOUCHERTYPE,typeof(string));
			// The pack-level amounts are strings, unlike the int unit amounts, so sums or
			// comparisons over them need parsing first.
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_BORROWPACKAMOUNT,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_LEADPACKAMOUNT,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_TERMENDPACKAMOUNT,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_BORROWPACKRETAILPRICE,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_LEADPACKRETAILPRICE,typeof(decimal));
		
			// 增加 类药名称，零售价，转化系数
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_LEECHDOMNAME,typeof(string));
			// RETAILPRICE and CHANGERATIO are added by literal name with no constant. Code reading
			// them must use these exact names.
			table.Columns.Add("RETAILPRICE",typeof(decimal));
			table.Columns.Add("CHANGERATIO",typeof(int));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_LEECHDOMCLASS,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_SPECS,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_UNIT,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_PACK,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_STARTDATETIME,typeof(DateTime));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_ENDDATETIME,typeof(DateTime));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_STOCKUNITID,typeof(string));
			table.Columns.Add(T_LEECHDOM_ACCOUNTDETAIL_OPERATIONDATE,typeof(DateTime));

			list = new ArrayList();
			col = table.Columns[T_LEECHDOM_ACCOUNTDETAIL_ID];
			list.Add(col);
			
			// One-column key. Rows.Find(5) returns the row whose ID is 5, and adding a second row
			// with ID 5 throws ConstraintException.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			
			// The table becomes the only entry in Tables, reachable by its name or as Tables[0].
			Tables.Add(table);
		}
	}
}
