/*
 * Builds a DataSet holding one table, I_BALANCE_RECORD, whose column names are the public string
 * constants, so callers can read and write row fields by constant instead of by literal. The
 * public constructor calls BuildDataTables, which adds every column with a fixed CLR type, sets a
 * composite primary key of BALANCEID and TRANTYPE, and then registers the table in Tables. The
 * private serialization constructor hands off to DataSet's own, so a deserialized instance gets
 * its schema from the serialized data and BuildDataTables does not run on that path.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;
using SystemFramework.NewCommon;

namespace EntityData.His
{
	/// <summary>
	/// Because the key is BALANCEID plus TRANTYPE, one BALANCEID may hold several rows as long as
	/// each has a different TRANTYPE. Adding a second row with the same pair, for example ("B1", 1)
	/// twice, throws a ConstraintException.
	/// </summary>
	[Serializable]
	/// <summary>
	///医疗结算记录
	///</summary>
	[System.ComponentModel.DesignerCategory("Code")]
	public class I_BALANCE_RECORDData : DataSet
	{
		/// <summary>
		///主键流水号
		///</summary>
		public const string I_BALANCE_RECORD_BALANCEID = "BALANCEID";
		/// <summary>
		///医疗类别
		///</summary>
		public const string I_BALANCE_RECORD_MEDICARETYPE = "MEDICARETYPE";
		/// <summary>
		///就医次数
		///</summary>
		public const string I_BALANCE_RECORD_REGISTERTIMES = "REGISTERTIMES";
		/// <summary>
		///发票号
		///</summary>
		public const string I_BALANCE_RECORD_INVOICEID = "INVOICEID";
		/// <summary>
		///结算类别
		///</summary>
		public const string I_BALANCE_RECORD_CLINICTYPE = "CLINICTYPE";
		/// <summary>
		///交易类型
		///</summary>
		public const string I_BALANCE_RECORD_TRANTYPE = "TRANTYPE";
		/// <summary>
		///医保结算标志
		///</summary>
		public const string I_BALANCE_RECORD_BALANCESIGN = "BALANCESIGN";
		/// <summary>
		///退款标志
		///</summary>
		public const string I_BALANCE_RECORD_REFUNDSIGN = "REFUNDSIGN";
		/// <summary>
		///HIS挂号流水号
		///</summary>
		public const string I_BALANCE_RECORD_REGISTERNO = "REGISTERNO";
		/// <summary>
		///HIS卡号
		///</summary>
		public const string I_BALANCE_RECORD_CARDNO = "CARDNO";
		/// <summary>
		///医保挂号流水号
		///</summary>
		public const string I_BALANCE_RECORD_MEDREGISTERNO = "MEDREGISTERNO";
		/// <summary>
		///医保交易流水号
		///</summary>
		public const string I_BALANCE_RECORD_MEDTRADENO = "MEDTRADENO";
		/// <summary>
		///医保订单号
		///</summary>
		public const string I_BALANCE_RECORD_MEDORDERNO = "MEDORDERNO";
		/// <summary>
		///操作员编号
		///</summary>
		public const string I_BALANCE_RECORD_OPERATORID = "OPERATORID";
		/// <summary>
		///医保类型
		///</summary>
		public const string I_BALANCE_RECORD_MEDTYPE = "MEDTYPE";
		/// <summary>
		///人员类型
		///</summary>
		public const string I_BALANCE_RECORD_PERSONTYPE = "PERSONTYPE";
		/// <summary>
		///医保卡号
		///</summary>
		public const string I_BALANCE_RECORD_MEDICARENO = "MEDICARENO";
		/// <summary>
		///操作日期
		///</summary>
		public const string I_BALANCE_RECORD_OPERATEDATE = "OPERATEDATE";
		/// <summary>
		///个人帐户支付
		///</summary>
		public const string I_BALANCE_RECORD_ACCOUNTBALANCE = "ACCOUNTBALANCE";
		/// <summary>
		///现金支付
		///</summary>
		public const string I_BALANCE_RECORD_CASHPAY = "CASHPAY";
		/// <summary>
		///帐户支付
		///</summary>
		public const string I_BALANCE_RECORD_ACCOUNTPAY = "ACCOUNTPAY";
		/// <summary>
		///医保统筹支付
		///</summary>
		public const string I_BALANCE_RECORD_MEDICAREPAY = "MEDICAREPAY";
		/// <summary>
		///公务员补助
		///</summary>
		public const string I_BALANCE_RECORD_PREPAY1 = "PREPAY1";
		/// <summary>
		///大额补助
		///</summary>
		public const string I_BALANCE_RECORD_PREPAY2 = "PREPAY2";
		/// <summary>
		/// These constants have no doc comment, but they work like the ones above. Each one is both
		/// the column's name and the key used to look up that column in table.Columns.
		/// </summary>
		public const string I_BALANCE_RECORD_SICKNO = "SICKNO";
		public const string I_BALANCE_RECORD_SICKNAME = "SICKNAME";
		public const string I_BALANCE_RECORD_PREPAY3 = "PREPAY3";
		public const string I_BALANCE_RECORD_PREPAY4 = "PREPAY4";
		public const string I_BALANCE_RECORD_PREPAY5 = "PREPAY5";
		public const string I_BALANCE_RECORD_PREPAY6 = "PREPAY6";
		public const string I_BALANCE_RECORD_PREPAY7 = "PREPAY7";
		public const string I_BALANCE_RECORD_PREPAY8 = "PREPAY8";
		public const string I_BALANCE_RECORD_PREPAY9 = "PREPAY9";
		public const string I_BALANCE_RECORD_PREPAY0 = "PREPAY0";
		public const string I_BALANCE_RECORD_PREPAY10 = "PREPAY10";
		public const string I_BALANCE_RECORD_PREPAY11 = "PREPAY11";
		public const string I_BALANCE_RECORD_PREPAY12 = "PREPAY12";
		public const string I_BALANCE_RECORD_PREPAY13 = "PREPAY13";
		public const string I_BALANCE_RECORD_PREPAY14 = "PREPAY14";
		public const string I_BALANCE_RECORD_PREPAY15 = "PREPAY15";
		public const string I_BALANCE_RECORD_PREPAY16 = "PREPAY16";
		public const string I_BALANCE_RECORD_PREPAY17 = "PREPAY17";
		public const string I_BALANCE_RECORD_PREPAY18 = "PREPAY18";
		public const string I_BALANCE_RECORD_PREPAY19 = "PREPAY19";
		public const string I_BALANCE_RECORD_PREPAY20 = "PREPAY20";

		/// <summary>
		/// The table, col and list fields are only filled inside BuildDataTables. After
		/// deserialization through the private constructor they stay null, so later code must reach
		/// the table through Tables["I_BALANCE_RECORD"] rather than through this field.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		/// <summary>
		/// This constructor is used by binary deserialization. It rebuilds tables, columns and
		/// constraints from the info passed in and does not call BuildDataTables.
		/// </summary>
		private I_BALANCE_RECORDData(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		///Default constructor
		///</summary>
		public I_BALANCE_RECORDData()
		{
			// Without this call a new instance would have no table at all, and
			// Tables["I_BALANCE_RECORD"] would return null.
			BuildDataTables();
		}

		private void BuildDataTables()
		{			
			// The table name is the key used to look up the table in Tables. It is also the
			// element name when the set is written as XML.
			table = new DataTable("I_BALANCE_RECORD");
			// Columns are added in this order, so a row's ItemArray follows it: index 0 is
			// BALANCEID, 1 is MEDICARETYPE, and so on up to PREPAY20 at index 44.
			table.Columns.Add(I_BALANCE_RECORD_BALANCEID, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_MEDICARETYPE, typeof(int));
			table.Columns.Add(I_BALANCE_RECORD_REGISTERTIMES, typeof(int));
			table.Columns.Add(I_BALANCE_RECORD_INVOICEID, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_CLINICTYPE, typeof(int));
			table.Columns.Add(I_BALANCE_RECORD_TRANTYPE, typeof(int));
			table.Columns.Add(I_BALANCE_RECORD_BALANCESIGN, typeof(int));
			table.Columns.Add(I_BALANCE_RECORD_REFUNDSIGN, typeof(int));
			table.Columns.Add(I_BALANCE_RECORD_REGISTERNO, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_CARDNO, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_MEDREGISTERNO, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_MEDTRADENO, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_MEDORDERNO, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_OPERATORID, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_MEDTYPE, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PERSONTYPE, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_MEDICARENO, typeof(string));
			// OPERATEDATE only accepts DateTime values or DBNull. A string assigned to it is
			// converted with the invariant culture and throws if it cannot be parsed.
			table.Columns.Add(I_BALANCE_RECORD_OPERATEDATE, typeof(DateTime));
			// The payment columns are decimal, so amounts are stored exactly in base ten. A value
			// such as 12.30 read back from the row stays 12.30.
			table.Columns.Add(I_BALANCE_RECORD_ACCOUNTBALANCE, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_CASHPAY, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_ACCOUNTPAY, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_MEDICAREPAY, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY1, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY2, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_SICKNO, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_SICKNAME, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY3, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY4, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY5, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY6, typeof(decimal));
			// The PREPAY columns are not all one type. PREPAY1 to PREPAY6 and PREPAY0 are decimal,
			// while PREPAY7 to PREPAY9 and PREPAY10 to PREPAY20 are string, so code that loops
			// over them must not assume one type.
			table.Columns.Add(I_BALANCE_RECORD_PREPAY7, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY8, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY9, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY0, typeof(decimal));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY10, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY11, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY12, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY13, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY14, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY15, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY16, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY17, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY18, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY19, typeof(string));
			table.Columns.Add(I_BALANCE_RECORD_PREPAY20, typeof(string));

			// The order of columns in list becomes the key order. Rows.Find must take values in
			// the same order, for example Find(new object[] { "B1", 1 }) for BALANCEID "B1" and
			// TRANTYPE 1.
			list = new ArrayList();
			col = table.Columns[I_BALANCE_RECORD_BALANCEID];
			list.Add(col);
			col = table.Columns[I_BALANCE_RECORD_TRANTYPE];
			list.Add(col);
			// Setting PrimaryKey makes both key columns reject DBNull and adds a unique constraint
			// on the pair. Rows already in the table that break it would make this assignment
			// throw, but the table is empty at this point.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));

			// The table becomes part of the DataSet only here. Before this line it exists only
			// through the private field.
			Tables.Add(table);
		}
	}
}
