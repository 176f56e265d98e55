/*
 * Defines a DataSet holding one H_HOSACCOUNTDETAIL table with twelve columns whose names are kept
 * in public constants. BuildDataTables runs only from the public constructor. On deserialization
 * the base DataSet constructor restores the tables and the table field stays null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// Typed DataSet for the H_HOSACCOUNTDETAIL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class HosAccountDetailData : DataSet
	{
		#region H_HOSACCOUNTDETAIL
		public const string H_HOSACCOUNTDETAIL_ACCOUNTID = "ACCOUNTID";
		public const string H_HOSACCOUNTDETAIL_GENERALLEDGERTYPE = "GENERALLEDGERTYPE";
		public const string H_HOSACCOUNTDETAIL_BORROWMONEY = "BORROWMONEY";
		public const string H_HOSACCOUNTDETAIL_LEADMONEY = "LEADMONEY";
		public const string H_HOSACCOUNTDETAIL_BORROWING = "BORROWING";
		public const string H_HOSACCOUNTDETAIL_PRESENTPERIODBALANCE = "PRESENTPERIODBALANCE";
		public const string H_HOSACCOUNTDETAIL_RECORDSTATE = "RECORDSTATE";
		public const string H_HOSACCOUNTDETAIL_CHARGEUPDATE = "CHARGEUPDATE";
		public const string H_HOSACCOUNTDETAIL_VOUCHERNO = "VOUCHERNO";
		public const string H_HOSACCOUNTDETAIL_SUMMARY = "SUMMARY";
		public const string H_HOSACCOUNTDETAIL_OPERATEDATE = "OPERATEDATE";
		public const string H_HOSACCOUNTDETAIL_OPERATORID = "OPERATORID";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables.
		/// </summary>
		DataTable table = null;

		public HosAccountDetailData()
		{
			BuildDataTables();
		}

		protected HosAccountDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_HOSACCOUNTDETAIL");
			table.Columns.Add(H_HOSACCOUNTDETAIL_ACCOUNTID, typeof(string));
			table.Columns.Add(H_HOSACCOUNTDETAIL_GENERALLEDGERTYPE, typeof(string));
			// BORROWMONEY, LEADMONEY and PRESENTPERIODBALANCE are decimal, so sums over them stay
			// exact; 0.1 plus 0.2 gives exactly 0.3.
			table.Columns.Add(H_HOSACCOUNTDETAIL_BORROWMONEY, typeof(decimal));
			table.Columns.Add(H_HOSACCOUNTDETAIL_LEADMONEY, typeof(decimal));
			// BORROWING sits among the money columns but is typed string, so it holds text rather
			// than an amount.
			table.Columns.Add(H_HOSACCOUNTDETAIL_BORROWING, typeof(string));
			table.Columns.Add(H_HOSACCOUNTDETAIL_PRESENTPERIODBALANCE, typeof(decimal));
			table.Columns.Add(H_HOSACCOUNTDETAIL_RECORDSTATE, typeof(string));
			table.Columns.Add(H_HOSACCOUNTDETAIL_CHARGEUPDATE, typeof(DateTime));
			// VOUCHERNO is int, so a value set on it must convert to Int32. "12" is accepted,
			// while a value such as "V001" throws.
			table.Columns.Add(H_HOSACCOUNTDETAIL_VOUCHERNO, typeof(int));
			table.Columns.Add(H_HOSACCOUNTDETAIL_SUMMARY, typeof(string));
			// CHARGEUPDATE and OPERATEDATE are the DateTime columns and hold DBNull until set.
			table.Columns.Add(H_HOSACCOUNTDETAIL_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(H_HOSACCOUNTDETAIL_OPERATORID, typeof(string));
			Tables.Add(table);
		}
	}
}
