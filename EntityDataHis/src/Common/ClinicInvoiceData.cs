using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 门诊发票明细单
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ClinicInvoiceData : DataSet
	{
		/// <summary>
		/// These are the column names of T_CLINICINVOICEITEM. ORDERID is Decimal, while the other
		/// two columns are String.
		/// </summary>
		public const string T_CLINICINVOICEITEM_INVOICEID = @"INVOICEID";
		public const string T_CLINICINVOICEITEM_INVOICEITEM = @"INVOICEITEM";
		public const string T_CLINICINVOICEITEM_ORDERID = @"ORDERID";
		
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private ClinicInvoiceData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public ClinicInvoiceData()
		{
			// Builds the table for new instances only.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable T_CLINICINVOICEITEM 
			/// </summary>
			table = new DataTable(@"T_CLINICINVOICEITEM");
			
				/// INVOICEID
				/// <summary>
				/// 发票号 	 
				/// 	<summary>
				table.Columns.Add(T_CLINICINVOICEITEM_INVOICEID, typeof(System.String));
				
				/// INVOICEITEM
				/// <summary>
				/// 发票子表号 	 
				/// 	<summary>
				table.Columns.Add(T_CLINICINVOICEITEM_INVOICEITEM, typeof(System.String));
				
				/// ORDERID
				/// <summary>
				/// 门诊医嘱号 	 
				/// 	<summary>
				table.Columns.Add(T_CLINICINVOICEITEM_ORDERID, typeof(System.Decimal));
			
			// The key is INVOICEID only. INVOICEITEM is not part of it.
			list = new System.Collections.ArrayList();
			
			// Because INVOICEID alone is unique, this table holds at most one row per invoice
			// number. A second item row with the same invoice number throws a ConstraintException.
			col = table.Columns[T_CLINICINVOICEITEM_INVOICEID];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// Registers the table under the name T_CLINICINVOICEITEM.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
