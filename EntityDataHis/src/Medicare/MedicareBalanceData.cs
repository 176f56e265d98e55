/*
 * Defines a DataSet with three tables built in a fixed order: H_BALANCE_RECORD,
 * T_MEDICAREBALANCE_DETAIL and H_BALANCE_DETAIL, which land at Tables[0], Tables[1] and Tables[2].
 * BuildDataTables reuses the single table field for all three, adding each to Tables before
 * replacing the reference, so after construction the field points only at H_BALANCE_DETAIL. The
 * tables share a BALANCEID column name, but no relation or key ties them. BALANCEID is int in
 * H_BALANCE_RECORD and H_BALANCE_DETAIL and string in T_MEDICAREBALANCE_DETAIL. The serialization
 * constructor lets the DataSet base restore all three.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the H_BALANCE_RECORD and T_MEDICAREBALANCE_DETAIL and H_BALANCE_DETAIL tables, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedicareBalanceData : DataSet
	{
		#region H_BALANCE_RECORD
		/// <summary>
		/// Several values repeat across tables: H_BALANCE_RECORD_INFACTMONEY and
		/// H_BALANCE_DETAIL_INFACTMONEY both equal "INFACTMONEY", so either constant works on
		/// either table. The prefix only tells readers which table is meant.
		/// </summary>
		public const string H_BALANCE_RECORD_BALANCEID = "BALANCEID";
		public const string H_BALANCE_RECORD_OPERATETYPE = "OPERATETYPE";
		public const string H_BALANCE_RECORD_INHOSID = "INHOSID";
		public const string H_BALANCE_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_BALANCE_RECORD_LEAVEHOSDATE = "LEAVEHOSDATE";
		public const string H_BALANCE_RECORD_INHOSDAYS = "INHOSDAYS";
		public const string H_BALANCE_RECORD_BALANCEDATE = "BALANCEDATE";
		public const string H_BALANCE_RECORD_INVOICEID = "INVOICEID";
		public const string H_BALANCE_RECORD_TOTALCONSUMEMONEY = "TOTALCONSUMEMONEY";
		public const string H_BALANCE_RECORD_PAYMENTMONEY = "PAYMENTMONEY";
		public const string H_BALANCE_RECORD_CHEQUEADVANCE = "CHEQUEADVANCE";
		public const string H_BALANCE_RECORD_PATCHMONEY = "PATCHMONEY";
		public const string H_BALANCE_RECORD_DISCOUNTPAY = "DISCOUNTPAY";
		public const string H_BALANCE_RECORD_PERSONALMONEY = "PERSONALMONEY";
		public const string H_BALANCE_RECORD_AGREEMENTMONEY = "AGREEMENTMONEY";
		public const string H_BALANCE_RECORD_OUTHOSARREARAGE = "OUTHOSARREARAGE";
		public const string H_BALANCE_RECORD_YEARDISCOUNTPAYACCUMULATIVE = "YEARDISCOUNTPAYACCUMULATIVE";
		public const string H_BALANCE_RECORD_YEARDISCOUNTPAYMONEY = "YEARDISCOUNTPAYMONEY";
		public const string H_BALANCE_RECORD_STARTMONEY = "STARTMONEY";
		public const string H_BALANCE_RECORD_MEDICAREACCUMULATIVEMONEY = "MEDICAREACCUMULATIVEMONEY";
		public const string H_BALANCE_RECORD_PERSONALACCOUNTPAY = "PERSONALACCOUNTPAY";
		public const string H_BALANCE_RECORD_INFACTMONEY = "INFACTMONEY";
		public const string H_BALANCE_RECORD_CASHRETURN = "CASHRETURN";
		public const string H_BALANCE_RECORD_CHEQUERETURN = "CHEQUERETURN";
		public const string H_BALANCE_RECORD_OPERATEDATE = "OPERATEDATE";
		public const string H_BALANCE_RECORD_OPERATORID = "OPERATORID";
		public const string H_BALANCE_RECORD_CASHADVANCE = "CASHADVANCE";
		public const string H_BALANCE_RECORD_MIDACCOUNTMARK = "MIDACCOUNTMARK";
		public const string H_BALANCE_RECORD_MARGINMONEY = "MARGINMONEY";
		public const string H_BALANCE_RECORD_PREPAY0 = "PREPAY0";
		public const string H_BALANCE_RECORD_PREPAY1 = "PREPAY1";
		public const string H_BALANCE_RECORD_PREPAY2 = "PREPAY2";
		public const string H_BALANCE_RECORD_PREPAY3 = "PREPAY3";
		public const string H_BALANCE_RECORD_PREPAY4 = "PREPAY4";
		public const string H_BALANCE_RECORD_PREPAY5 = "PREPAY5";
		public const string H_BALANCE_RECORD_PREPAY6 = "PREPAY6";
		public const string H_BALANCE_RECORD_SPECIALMONEY = "SPECIALMONEY";
		public const string H_BALANCE_RECORD_POSADVANCE = "POSADVANCE";
		public const string H_BALANCE_RECORD_OTHERALLOWANCE = "OTHERALLOWANCE";
		public const string H_BALANCE_RECORD_CHARGEDOCTORID = "CHARGEDOCTORID";
		public const string H_BALANCE_RECORD_DIAGNOSEID = "DIAGNOSEID";
		public const string H_BALANCE_RECORD_FEETYPEID = "FEETYPEID";
		public const string H_BALANCE_RECORD_INHOSOFFICEID = "INHOSOFFICEID";
		#endregion

		#region T_MEDICAREBALANCE_DETAIL
		/// <summary>
		/// In T_MEDICAREBALANCE_DETAIL, MEDICAREMONEY, SELFMONEY and INMEDICAREMONEY are built as
		/// decimal, while SELFSCALE, OFFICIALASSISTANCESCALE and OFFICIALASSISTANCEMONEY are built
		/// as strings.
		/// </summary>
		public const string T_MEDICAREBALANCE_DETAIL_BALANCEID = "BALANCEID";
		public const string T_MEDICAREBALANCE_DETAIL_MEDICAREMONEY = "MEDICAREMONEY";
		public const string T_MEDICAREBALANCE_DETAIL_BALANCECODE = "BALANCECODE";
		public const string T_MEDICAREBALANCE_DETAIL_BALANCEENTRY = "BALANCEENTRY";
		public const string T_MEDICAREBALANCE_DETAIL_SELFSCALE = "SELFSCALE";
		public const string T_MEDICAREBALANCE_DETAIL_SELFMONEY = "SELFMONEY";
		public const string T_MEDICAREBALANCE_DETAIL_PUBLICVALUE = "PUBLICVALUE";
		public const string T_MEDICAREBALANCE_DETAIL_INMEDICAREMONEY = "INMEDICAREMONEY";
		public const string T_MEDICAREBALANCE_DETAIL_STATUS = "STATUS";
		public const string T_MEDICAREBALANCE_DETAIL_OFFICIALASSISTANCESCALE = "OFFICIALASSISTANCESCALE";
		public const string T_MEDICAREBALANCE_DETAIL_OFFICIALASSISTANCEMONEY = "OFFICIALASSISTANCEMONEY";
		#endregion

		#region H_BALANCE_DETAIL
		/// <summary>
		/// Five of these six names also appear among the H_BALANCE_RECORD columns, with the same
		/// types there; INVOICEITEMID is the only one new to this table.
		/// </summary>
		public const string H_BALANCE_DETAIL_BALANCEID = "BALANCEID";
		public const string H_BALANCE_DETAIL_INHOSID = "INHOSID";
		public const string H_BALANCE_DETAIL_INVOICEITEMID = "INVOICEITEMID";
		public const string H_BALANCE_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_BALANCE_DETAIL_PAYMENTMONEY = "PAYMENTMONEY";
		public const string H_BALANCE_DETAIL_INFACTMONEY = "INFACTMONEY";
		#endregion

		/// <summary>
		/// Reused for each of the three tables in turn. Once construction ends it refers to
		/// H_BALANCE_DETAIL; on the deserialization path it stays null.
		/// </summary>
		DataTable table = null;

		public MedicareBalanceData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// The base constructor rebuilds all three tables from the serialized data; running
		/// BuildDataTables here as well would try to add tables whose names already exist.
		/// </summary>
		protected MedicareBalanceData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_BALANCE_RECORD");
			// BALANCEID is int in this table, so a value such as "1001" is converted when stored
			// and non-numeric text is rejected.
			table.Columns.Add(H_BALANCE_RECORD_BALANCEID, typeof(int));
			table.Columns.Add(H_BALANCE_RECORD_OPERATETYPE, typeof(int));
			table.Columns.Add(H_BALANCE_RECORD_INHOSID, typeof(string));
			table.Columns.Add(H_BALANCE_RECORD_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(H_BALANCE_RECORD_LEAVEHOSDATE, typeof(DateTime));
			table.Columns.Add(H_BALANCE_RECORD_INHOSDAYS, typeof(int));
			table.Columns.Add(H_BALANCE_RECORD_BALANCEDATE, typeof(DateTime));
			table.Columns.Add(H_BALANCE_RECORD_INVOICEID, typeof(string));
			// From here the amounts are decimal, so sums stay exact: 100.10 + 0.20 totals 100.30
			// with no binary rounding.
			table.Columns.Add(H_BALANCE_RECORD_TOTALCONSUMEMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PAYMENTMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_CHEQUEADVANCE, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PATCHMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_DISCOUNTPAY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PERSONALMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_AGREEMENTMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_OUTHOSARREARAGE, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_YEARDISCOUNTPAYACCUMULATIVE, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_YEARDISCOUNTPAYMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_STARTMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_MEDICAREACCUMULATIVEMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PERSONALACCOUNTPAY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_INFACTMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_CASHRETURN, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_CHEQUERETURN, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(H_BALANCE_RECORD_OPERATORID, typeof(string));
			table.Columns.Add(H_BALANCE_RECORD_CASHADVANCE, typeof(decimal));
			// MIDACCOUNTMARK, like CURRENTINHOSMARK and OPERATETYPE, is stored as int.
			table.Columns.Add(H_BALANCE_RECORD_MIDACCOUNTMARK, typeof(int));
			table.Columns.Add(H_BALANCE_RECORD_MARGINMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PREPAY0, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PREPAY1, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PREPAY2, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PREPAY3, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PREPAY4, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PREPAY5, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_PREPAY6, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_SPECIALMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_POSADVANCE, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_OTHERALLOWANCE, typeof(decimal));
			table.Columns.Add(H_BALANCE_RECORD_CHARGEDOCTORID, typeof(string));
			table.Columns.Add(H_BALANCE_RECORD_DIAGNOSEID, typeof(string));
			table.Columns.Add(H_BALANCE_RECORD_FEETYPEID, typeof(string));
			table.Columns.Add(H_BALANCE_RECORD_INHOSOFFICEID, typeof(string));
			// The first table must be added before table is reassigned on the next line; otherwise
			// H_BALANCE_RECORD would be dropped and the set would hold only the later tables.
			Tables.Add(table);
			// T_MEDICAREBALANCE_DETAIL types BALANCEID as string, so matching its rows to
			// H_BALANCE_RECORD rows needs a conversion. For example, "1001" must go through
			// int.Parse, or 1001 through ToString, before the two compare equal.
			table = new DataTable("T_MEDICAREBALANCE_DETAIL");
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_BALANCEID, typeof(string));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_MEDICAREMONEY, typeof(decimal));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_BALANCECODE, typeof(string));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_BALANCEENTRY, typeof(string));
			// SELFSCALE is text, so any arithmetic with it, such as against SELFMONEY, needs a
			// parse first.
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_SELFSCALE, typeof(string));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_SELFMONEY, typeof(decimal));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_PUBLICVALUE, typeof(string));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_INMEDICAREMONEY, typeof(decimal));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_STATUS, typeof(string));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_OFFICIALASSISTANCESCALE, typeof(string));
			table.Columns.Add(T_MEDICAREBALANCE_DETAIL_OFFICIALASSISTANCEMONEY, typeof(string));
			// Same add-before-reassign rule as for the first table.
			Tables.Add(table);
			// H_BALANCE_DETAIL types BALANCEID as int again, matching H_BALANCE_RECORD, so values
			// compare directly between these two tables.
			table = new DataTable("H_BALANCE_DETAIL");
			table.Columns.Add(H_BALANCE_DETAIL_BALANCEID, typeof(int));
			table.Columns.Add(H_BALANCE_DETAIL_INHOSID, typeof(string));
			table.Columns.Add(H_BALANCE_DETAIL_INVOICEITEMID, typeof(string));
			table.Columns.Add(H_BALANCE_DETAIL_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(H_BALANCE_DETAIL_PAYMENTMONEY, typeof(decimal));
			table.Columns.Add(H_BALANCE_DETAIL_INFACTMONEY, typeof(decimal));
			// Last table added. None of the three has a primary key, so Rows.Find is unavailable
			// and duplicate rows are allowed.
			Tables.Add(table);
		}
	}
}
