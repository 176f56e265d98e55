/*
 * Describes the T_INHOSINVOICEITEM table as a DataSet holding a single table with three string
 * columns. Construction runs BuildDataTables once. Deserialization goes through the protected
 * constructor, where DataSet rebuilds the schema and rows from SerializationInfo and the table
 * field remains null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_INHOSINVOICEITEM table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InHosInvoiceData : DataSet
	{
		#region T_INHOSINVOICEITEM
		public const string T_INHOSINVOICEITEM_INVOICEID = "INVOICEID";
		public const string T_INHOSINVOICEITEM_INVOICEITEM = "INVOICEITEM";
		public const string T_INHOSINVOICEITEM_ORDERID = "ORDERID";
		#endregion

		DataTable table = null;

		public InHosInvoiceData()
		{
			BuildDataTables();
		}

		protected InHosInvoiceData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_INHOSINVOICEITEM");
			table.Columns.Add(T_INHOSINVOICEITEM_INVOICEID, typeof(string));
			table.Columns.Add(T_INHOSINVOICEITEM_INVOICEITEM, typeof(string));
			// The column added third sits at ordinal 2, so any access to columns by position
			// depends on this order.
			table.Columns.Add(T_INHOSINVOICEITEM_ORDERID, typeof(string));
			Tables.Add(table);
		}
	}
}
