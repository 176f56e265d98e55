/*
 * Builds a serializable DataSet whose public constructor creates one empty table,
 * D_GATHERING_INVOICEUSEDETAIL, with nine typed columns named by the constants below, keyed on the
 * Int32 ID column alone. BuildDataTables adds the columns, sets the key and then adds the table.
 * The private constructor is for deserialization, where the base DataSet restores the schema
 * instead.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace EntityData.His.Clinic
{
	#region DataSet
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class GatheringInvoiceUseDetailData : DataSet
	{
		#region Constant

		public const string D_GATHERING_INVOICEUSEDETAIL_CURRENTINVOICE = "CURRENTINVOICE";
		public const string D_GATHERING_INVOICEUSEDETAIL_GATHERINGID = "GATHERINGID";
		public const string D_GATHERING_INVOICEUSEDETAIL_ID = "ID";
		public const string D_GATHERING_INVOICEUSEDETAIL_MONEY = "MONEY";
		public const string D_GATHERING_INVOICEUSEDETAIL_OPERATETYPE = "OPERATETYPE";
		public const string D_GATHERING_INVOICEUSEDETAIL_OPERATORID = "OPERATORID";
		public const string D_GATHERING_INVOICEUSEDETAIL_QUONDAMINVOICE = "QUONDAMINVOICE";
		public const string D_GATHERING_INVOICEUSEDETAIL_SUMMARY = "SUMMARY";
		public const string D_GATHERING_INVOICEUSEDETAIL_ACTUALMONEY = "ACTUALMONEY";

		#endregion

		#region Variable

		private DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		#endregion

		#region Contructor

		/// <summary>
		/// This constructor runs only on deserialization. BuildDataTables is skipped because the
		/// restored data already contains the table, and adding it again would throw on the
		/// duplicate name.
		/// </summary>
		private GatheringInvoiceUseDetailData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public GatheringInvoiceUseDetailData()
		{
			this.BuildDataTables();
		}

		#endregion

		#region Function

		/// <summary>
		/// Build Tables.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("D_GATHERING_INVOICEUSEDETAIL");
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_CURRENTINVOICE, typeof(System.String));
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_GATHERINGID, typeof(System.String));
			// ID is an Int32 key column. A value assigned as the string "42" is converted to 42,
			// while text that is not a number raises an exception.
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_ID, typeof(System.Int32));
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_MONEY, typeof(System.Decimal));
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_OPERATETYPE, typeof(System.String));
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_OPERATORID, typeof(System.String));
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_QUONDAMINVOICE, typeof(System.String));
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_SUMMARY, typeof(System.String));
			// typeof(decimal) is the same type as System.Decimal, so ACTUALMONEY has the same type
			// as MONEY. Neither column is computed from the other.
			table.Columns.Add(GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_ACTUALMONEY,typeof(decimal));

			list = new ArrayList();
			col = table.Columns[GatheringInvoiceUseDetailData.D_GATHERING_INVOICEUSEDETAIL_ID];
			list.Add( col );

			// With ID as the only key column, a row repeating an existing ID is rejected when
			// added, and so is a row whose ID is DBNull.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			this.Tables.Add(table);

		}

		#endregion

	}
	#endregion

}
