/*
 * Defines a DataSet with one wide table, I_BALANCE_INFO, of 42 typed columns. The ACCOUNT, PAY and
 * MONEY columns are decimal, the two dates are DateTime, and the flag and type codes are int;
 * everything else, including PRE0 to PRE9 and ITEM1 and ITEM2, is string. The parameterless
 * constructor builds the schema and a three-part primary key in one pass. The public serialization
 * constructor relies on the DataSet base to restore tables and rows, so the private fields are not
 * set on that path.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// DesignerCategory("Code") stops Visual Studio from opening this DataSet subclass in a
	/// designer. Serializable, together with the (SerializationInfo, StreamingContext) constructor,
	/// lets the set round-trip through binary serialization.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MIBalanceInfoData : DataSet
	{
		#region I_BALANCE_INFO
		/// <summary>
		/// Rows are read and written as row[I_BALANCE_INFO_...], so changing a value here renames
		/// the column built below. After that, a lookup by the old name throws because no such
		/// column exists.
		/// </summary>
		public const string I_BALANCE_INFO_ACCOUNTBALANCE = "ACCOUNTBALANCE";
		public const string I_BALANCE_INFO_ACCOUNTPAY = "ACCOUNTPAY";
		public const string I_BALANCE_INFO_BALANCEID = "BALANCEID";
		public const string I_BALANCE_INFO_BALANCEINFO = "BALANCEINFO";
		public const string I_BALANCE_INFO_BALANCESIGN = "BALANCESIGN";
		public const string I_BALANCE_INFO_CARDNO = "CARDNO";
		public const string I_BALANCE_INFO_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string I_BALANCE_INFO_DIAGNOSEID = "DIAGNOSEID";
		public const string I_BALANCE_INFO_DIAGNOSETIME = "DIAGNOSETIME";
		public const string I_BALANCE_INFO_DISACOUNTPAY = "DISACOUNTPAY";
		public const string I_BALANCE_INFO_FLAG = "FLAG";
		public const string I_BALANCE_INFO_INHOSCHECK = "INHOSCHECK";
		public const string I_BALANCE_INFO_INHOSID = "INHOSID";
		public const string I_BALANCE_INFO_INVOICEID = "INVOICEID";
		public const string I_BALANCE_INFO_MEDAREAID = "MEDAREAID";
		public const string I_BALANCE_INFO_MEDICARENO = "MEDICARENO";
		public const string I_BALANCE_INFO_MEDICARETYPE = "MEDICARETYPE";
		public const string I_BALANCE_INFO_MEDTYPE = "MEDTYPE";
		public const string I_BALANCE_INFO_OPERATEDATE = "OPERATEDATE";
		public const string I_BALANCE_INFO_OPERATORID = "OPERATORID";
		public const string I_BALANCE_INFO_OTHERPAY = "OTHERPAY";
		public const string I_BALANCE_INFO_OUTHOSCHECK = "OUTHOSCHECK";
		public const string I_BALANCE_INFO_PERSONMONEY = "PERSONMONEY";
		public const string I_BALANCE_INFO_PERSONTYPE = "PERSONTYPE";
		public const string I_BALANCE_INFO_PRE0 = "PRE0";
		public const string I_BALANCE_INFO_PRE1 = "PRE1";
		public const string I_BALANCE_INFO_PRE2 = "PRE2";
		public const string I_BALANCE_INFO_PRE3 = "PRE3";
		public const string I_BALANCE_INFO_PRE4 = "PRE4";
		public const string I_BALANCE_INFO_PRE5 = "PRE5";
		public const string I_BALANCE_INFO_PRE6 = "PRE6";
		public const string I_BALANCE_INFO_PRE7 = "PRE7";
		public const string I_BALANCE_INFO_PRE8 = "PRE8";
		public const string I_BALANCE_INFO_PRE9 = "PRE9";
		public const string I_BALANCE_INFO_REGISTFLOWNO = "REGISTFLOWNO";
		public const string I_BALANCE_INFO_REMARK = "REMARK";
		public const string I_BALANCE_INFO_RETURNMEDNO = "RETURNMEDNO";
		public const string I_BALANCE_INFO_TOTALMONEY = "TOTALMONEY";
		public const string I_BALANCE_INFO_UPLOADSIGN = "UPLOADSIGN";
		public const string I_BALANCE_INFO_MEDBALANCEID = "MEDBALANCEID";
		public const string I_BALANCE_INFO_ITEM1 = "ITEM1";
		public const string I_BALANCE_INFO_ITEM2 = "ITEM2";
		#endregion

		/// <summary>
		/// table, col and list are working fields for BuildDataTables; col and list only serve to
		/// assemble the primary key.
		/// </summary>
		DataTable table = null;
		DataColumn col = null;
		ArrayList list = null;

		public MIBalanceInfoData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Called by the formatter on deserialization. BuildDataTables is not run here, since the
		/// base constructor restores the serialized schema and a second Tables.Add of
		/// I_BALANCE_INFO would clash with the restored table name.
		/// </summary>
		public MIBalanceInfoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("I_BALANCE_INFO");
			table.Columns.Add(I_BALANCE_INFO_ACCOUNTBALANCE, typeof(decimal));
			table.Columns.Add(I_BALANCE_INFO_ACCOUNTPAY, typeof(decimal));
			table.Columns.Add(I_BALANCE_INFO_BALANCEID, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_BALANCEINFO, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_BALANCESIGN, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_CARDNO, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(I_BALANCE_INFO_DIAGNOSEID, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_DIAGNOSETIME, typeof(DateTime));
			table.Columns.Add(I_BALANCE_INFO_DISACOUNTPAY, typeof(decimal));
			table.Columns.Add(I_BALANCE_INFO_FLAG, typeof(int));
			table.Columns.Add(I_BALANCE_INFO_INHOSCHECK, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_INHOSID, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_INVOICEID, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_MEDAREAID, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_MEDICARENO, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_MEDICARETYPE, typeof(int));
			table.Columns.Add(I_BALANCE_INFO_MEDTYPE, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(I_BALANCE_INFO_OPERATORID, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_OTHERPAY, typeof(decimal));
			table.Columns.Add(I_BALANCE_INFO_OUTHOSCHECK, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PERSONMONEY, typeof(decimal));
			table.Columns.Add(I_BALANCE_INFO_PERSONTYPE, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE0, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE1, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE2, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE3, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE4, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE5, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE6, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE7, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE8, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_PRE9, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_REGISTFLOWNO, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_REMARK, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_RETURNMEDNO, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_TOTALMONEY, typeof(decimal));
			table.Columns.Add(I_BALANCE_INFO_UPLOADSIGN, typeof(int));
			table.Columns.Add(I_BALANCE_INFO_MEDBALANCEID, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_ITEM1, typeof(string));
			table.Columns.Add(I_BALANCE_INFO_ITEM2, typeof(string));

			// Key columns go into the list in MEDICARETYPE, BALANCEID, MEDTYPE order, and that
			// order fixes the order of values Rows.Find expects.
			list = new ArrayList();
			col = table.Columns[I_BALANCE_INFO_MEDICARETYPE];
			list.Add(col);
			col = table.Columns[I_BALANCE_INFO_BALANCEID];
			list.Add(col);
			col = table.Columns[I_BALANCE_INFO_MEDTYPE];
			list.Add(col);
			// ToArray(typeof(DataColumn)) yields a typed array, and the cast turns it into the
			// DataColumn[] that PrimaryKey needs. The key makes all three columns non-null and
			// unique as a triple: rows (1, "B1", "11") and (2, "B1", "11") may coexist, but adding
			// (1, "B1", "11") twice throws a ConstraintException.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
			// The table is added only after its key is set, so Tables["I_BALANCE_INFO"] always
			// returns it with its constraints in place.
			Tables.Add(table);
		}
	}
}
