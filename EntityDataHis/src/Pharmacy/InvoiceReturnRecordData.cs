/*
 * Defines an empty T_INVOICERETURN_RECORD table of six columns, built by the public constructor.
 * The serialization constructor leaves the tables to the DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the T_INVOICERETURN_RECORD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InvoiceReturnRecordData : DataSet
	{
		#region T_INVOICERETURN_RECORD
		public const string T_INVOICERETURN_RECORD_CHARGEOPERATORID = "CHARGEOPERATORID";
		/// <summary>
		/// STARTINVOICEID and ENDINVOIEID are text, so comparing them orders by characters, and "9"
		/// sorts after "10".
		/// </summary>
		public const string T_INVOICERETURN_RECORD_ENDINVOIEID = "ENDINVOIEID";
		public const string T_INVOICERETURN_RECORD_INVOICETYPE = "INVOICETYPE";
		/// <summary>
		/// OPERATEDATE is the only DateTime column, and the other five hold text.
		/// </summary>
		public const string T_INVOICERETURN_RECORD_OPERATEDATE = "OPERATEDATE";
		public const string T_INVOICERETURN_RECORD_OPERATORID = "OPERATORID";
		public const string T_INVOICERETURN_RECORD_STARTINVOICEID = "STARTINVOICEID";
		#endregion

		/// <summary>
		/// Holds the one table after BuildDataTables runs, and is null for a deserialized instance.
		/// </summary>
		DataTable table = null;

		public InvoiceReturnRecordData()
		{
			BuildDataTables();
		}

		protected InvoiceReturnRecordData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_INVOICERETURN_RECORD");
			// Ordinals follow Add order, not the grouping of names, so CHARGEOPERATORID is 0 and
			// STARTINVOICEID is 5.
			table.Columns.Add(T_INVOICERETURN_RECORD_CHARGEOPERATORID, typeof(string));
			table.Columns.Add(T_INVOICERETURN_RECORD_ENDINVOIEID, typeof(string));
			table.Columns.Add(T_INVOICERETURN_RECORD_INVOICETYPE, typeof(string));
			table.Columns.Add(T_INVOICERETURN_RECORD_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(T_INVOICERETURN_RECORD_OPERATORID, typeof(string));
			table.Columns.Add(T_INVOICERETURN_RECORD_STARTINVOICEID, typeof(string));
			Tables.Add(table);
		}
	}
}
