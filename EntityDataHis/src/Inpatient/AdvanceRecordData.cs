/*
 * Defines a DataSet that holds one H_ADVANCE_RECORD table of twelve columns named by public
 * constants. The public constructor builds that table. The protected serialization constructor
 * leaves construction to DataSet, which restores tables from the serialized data, and leaves the
 * table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// Typed DataSet for the H_ADVANCE_RECORD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class AdvanceRecordData : DataSet
	{
		#region H_ADVANCE_RECORD
		public const string H_ADVANCE_RECORD_OFFICEID = "OFFICEID";
		public const string H_ADVANCE_RECORD_ADVANCEID = "ADVANCEID";
		public const string H_ADVANCE_RECORD_INHOSID = "INHOSID";
		public const string H_ADVANCE_RECORD_RECEIPTID = "RECEIPTID";
		public const string H_ADVANCE_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_ADVANCE_RECORD_PAYMONEY = "PAYMONEY";
		public const string H_ADVANCE_RECORD_PAYMODEID = "PAYMODEID";
		public const string H_ADVANCE_RECORD_CHEQUEID = "CHEQUEID";
		public const string H_ADVANCE_RECORD_BUSINESSBANK = "BUSINESSBANK";
		public const string H_ADVANCE_RECORD_OPERATEDATE = "OPERATEDATE";
		public const string H_ADVANCE_RECORD_OPERATORID = "OPERATORID";
		public const string H_ADVANCE_RECORD_CANCELMARK = "CANCELMARK";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables.
		/// </summary>
		DataTable table = null;

		public AdvanceRecordData()
		{
			BuildDataTables();
		}

		protected AdvanceRecordData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_ADVANCE_RECORD");
			table.Columns.Add(H_ADVANCE_RECORD_OFFICEID, typeof(string));
			table.Columns.Add(H_ADVANCE_RECORD_ADVANCEID, typeof(string));
			table.Columns.Add(H_ADVANCE_RECORD_INHOSID, typeof(string));
			table.Columns.Add(H_ADVANCE_RECORD_RECEIPTID, typeof(string));
			// CURRENTINHOSMARK and CANCELMARK are the two int columns, so a value set on either
			// must convert to Int32.
			table.Columns.Add(H_ADVANCE_RECORD_CURRENTINHOSMARK, typeof(int));
			// PAYMONEY is decimal, so amounts keep exact decimal digits; for example, 0.10 added
			// ten times gives exactly 1.00.
			table.Columns.Add(H_ADVANCE_RECORD_PAYMONEY, typeof(decimal));
			table.Columns.Add(H_ADVANCE_RECORD_PAYMODEID, typeof(string));
			table.Columns.Add(H_ADVANCE_RECORD_CHEQUEID, typeof(string));
			table.Columns.Add(H_ADVANCE_RECORD_BUSINESSBANK, typeof(string));
			// OPERATEDATE is the only DateTime column, and an unset date is DBNull in a row
			// because columns allow null by default.
			table.Columns.Add(H_ADVANCE_RECORD_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(H_ADVANCE_RECORD_OPERATORID, typeof(string));
			table.Columns.Add(H_ADVANCE_RECORD_CANCELMARK, typeof(int));
			Tables.Add(table);
		}
	}
}
