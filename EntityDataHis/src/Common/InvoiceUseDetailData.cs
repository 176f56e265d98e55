/*
 * Defines an in-memory schema for a single table, T_INVOICEUSEDETAIL, keyed by a decimal ID. The
 * parameterless constructor builds the columns and the key. The serialization constructor does not
 * build them; the base DataSet restores the schema and rows. The three private fields are scratch
 * state used only while the schema is built.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 门诊结算，发票领用明细
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class InvoiceUseDetailData : DataSet
	{
		/// <summary>
		/// These constants are both the column names and the keys that BuildDataTables uses to add
		/// and look up columns, so renaming one renames the table's column.
		/// </summary>
		public const string T_INVOICEUSEDETAIL_ID = @"ID";
		public const string T_INVOICEUSEDETAIL_CURRENTINVOICE = @"CURRENTINVOICE";
		public const string T_INVOICEUSEDETAIL_OLDINVOICE = @"OLDINVOICE";
		public const string T_INVOICEUSEDETAIL_INVOICESTATE = @"INVOICESTATE";
		public const string T_INVOICEUSEDETAIL_OPERATORID = @"OPERATORID";
		public const string T_INVOICEUSEDETAIL_OPERATEDATE = @"OPERATEDATE";
		public const string T_INVOICEUSEDETAIL_INVOICETYPE = @"INVOICETYPE";
		
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private InvoiceUseDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public InvoiceUseDetailData()
		{
			// Only this constructor builds the schema. Calling BuildDataTables a second time would
			// throw, because the DataSet already holds a table with this name.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable T_INVOICEUSEDETAIL 
			/// </summary>
			table = new DataTable(@"T_INVOICEUSEDETAIL");
			
				/// ID
				table.Columns.Add(T_INVOICEUSEDETAIL_ID, typeof(System.Decimal));
				
				/// CURRENTINVOICE
				/// <summary>
				/// 当前发票号 	 
				/// 	<summary>
				table.Columns.Add(T_INVOICEUSEDETAIL_CURRENTINVOICE, typeof(System.String));
				
				/// OLDINVOICE
				/// <summary>
				/// 作废发票号 	 
				/// 	<summary>
				table.Columns.Add(T_INVOICEUSEDETAIL_OLDINVOICE, typeof(System.String));
				
				/// INVOICESTATE
				/// <summary>
				/// 发票状态 	 
				/// 	<summary>
				table.Columns.Add(T_INVOICEUSEDETAIL_INVOICESTATE, typeof(System.Decimal));
				
				/// OPERATORID
				/// <summary>
				/// 作废操作员 	 
				/// 	<summary>
				table.Columns.Add(T_INVOICEUSEDETAIL_OPERATORID, typeof(System.String));
				
				/// OPERATEDATE
				/// <summary>
				/// 作废日期 	 
				/// 	<summary>
				table.Columns.Add(T_INVOICEUSEDETAIL_OPERATEDATE, typeof(System.DateTime));
				
				/// INVOICETYPE
				/// <summary>
				/// 发票类型 
				/// 	<summary>
				table.Columns.Add(T_INVOICEUSEDETAIL_INVOICETYPE, typeof(System.String));
			
			list = new System.Collections.ArrayList();
			
			// The key column is looked up by name, so this lookup must come after the column is
			// added above.
			col = table.Columns[T_INVOICEUSEDETAIL_ID];
			
			list.Add(col);
			
			// Setting the key makes ID unique and non-null, so adding a row with a duplicate or
			// missing ID throws.
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
