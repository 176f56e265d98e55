using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 住院发票明细单
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class InHosInvoiceData : DataSet
	{
		public const string T_INHOSINVOICEITEM_INVOICEID = @"INVOICEID";
		public const string T_INHOSINVOICEITEM_INVOICEITEM = @"INVOICEITEM";
		public const string T_INHOSINVOICEITEM_ORDERID = @"ORDERID";
		
		private System.Data.DataTable table;
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private InHosInvoiceData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public InHosInvoiceData()
		{
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable(@"T_INHOSINVOICEITEM");
			table.Columns.Add(T_INHOSINVOICEITEM_INVOICEID, typeof(System.String));
			table.Columns.Add(T_INHOSINVOICEITEM_INVOICEITEM, typeof(System.String));
			table.Columns.Add(T_INHOSINVOICEITEM_ORDERID, typeof(System.Decimal));
			table.PrimaryKey = new DataColumn[] { table.Columns[T_INHOSINVOICEITEM_INVOICEID] };
			Tables.Add(table);
		} 
	}
}
