/*
 * Builds a DataSet with one table, S_DRAW_INVOICE, holding nine columns keyed on a Decimal ID. The
 * public constructor runs BuildDataTables, while the deserialization constructor relies on the
 * base DataSet. The class also declares T_OPERATOR_ constants, but BuildDataTables adds none of
 * them, so rows of this table have no OPERATORNAME, CURRNUMBER, SURPLUSNUMBER or OPERATORID
 * column.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{		
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class DrawInvoiceData:DataSet
	{

		#region 构造函数
	
		public DrawInvoiceData() : base() 
		{
			BuildDataTables();
		} 
		/// <summary>
		/// Does not call BuildDataTables; a deserialized instance holds only what the base
		/// constructor restores.
		/// </summary>
		private DrawInvoiceData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{ 
		} 

		#endregion		
		
		#region 定义 DataTable 常量
		/// <summary>
		/// S_DRAW_INVOICE表ID
		/// </summary>
		public const string S_DRAW_INVOICE_ID = "ID";
		/// <summary>
		/// S_DRAW_INVOICE表INVOICETYPE
		/// </summary>
		public const string S_DRAW_INVOICE_INVOICETYPE = "INVOICETYPE";
		/// <summary>
		/// S_DRAW_INVOICE表BEGININVOICENO
		/// </summary>
		public const string S_DRAW_INVOICE_BEGININVOICENO = "BEGININVOICENO";
		/// <summary>
		/// S_DRAW_INVOICE表ENDINVOICENO
		/// </summary>
		public const string S_DRAW_INVOICE_ENDINVOICENO = "ENDINVOICENO";
		/// <summary>
		/// S_DRAW_INVOICE表DRAWMAN
		/// </summary>
		public const string S_DRAW_INVOICE_DRAWMAN = "DRAWMAN";
		/// <summary>
		/// S_DRAW_INVOICE表USEMODE
		/// </summary>
		public const string S_DRAW_INVOICE_USEMODE = "USEMODE";
		/// <summary>
		/// S_DRAW_INVOICE表BOOKER
		/// </summary>
		public const string S_DRAW_INVOICE_BOOKER = "BOOKER";
		/// <summary>
		/// S_DRAW_INVOICE表REGISTERTIME
		/// </summary>
		public const string S_DRAW_INVOICE_REGISTERTIME = "REGISTERTIME";
		/// <summary>
		/// S_DRAW_INVOICE表INVOICEPREFIXION
		/// </summary>
		public const string S_DRAW_INVOICE_INVOICEPREFIXION = "INVOICEPREFIXION";
		/// <summary>
		/// T_OPERATOR_INVOICE表OPERATORNAME
		/// </summary>
		public const string T_OPERATOR_OPERATORNAME = "OPERATORNAME";
		/// <summary>
		/// 发票当前号
		/// </summary>
		public const string T_OPERATOR_INVOICE_CURRNUMBER = "CURRNUMBER";
		/// <summary>
		/// 发票剩余数量
		/// </summary>
		public const string T_OPERATOR_INVOICE_SURPLUSNUMBER = "SURPLUSNUMBER";
		
		public const string T_OPERATOR_INVOICE_OPERATORID = "OPERATORID";
		#endregion

		#region 定义 DataTable 变量
		/// <summary>
		/// Scratch fields used by BuildDataTables; they are null after deserialization.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region 创建表结构
		// 创建表结构		
		private void BuildDataTables()			
		{
		             	
			table = new DataTable("S_DRAW_INVOICE");
            
			//创建表结构并设置主键
			table.Columns.Add(S_DRAW_INVOICE_ID, typeof(Decimal));
			table.Columns.Add(S_DRAW_INVOICE_INVOICETYPE, typeof(String));
			table.Columns.Add(S_DRAW_INVOICE_BEGININVOICENO, typeof(String));
			table.Columns.Add(S_DRAW_INVOICE_ENDINVOICENO, typeof(String));
			table.Columns.Add(S_DRAW_INVOICE_DRAWMAN, typeof(String));
			table.Columns.Add(S_DRAW_INVOICE_USEMODE, typeof(String));
			table.Columns.Add(S_DRAW_INVOICE_BOOKER, typeof(String));
			table.Columns.Add(S_DRAW_INVOICE_REGISTERTIME, typeof(String));
			table.Columns.Add(S_DRAW_INVOICE_INVOICEPREFIXION, typeof(String));
            
			list = new ArrayList();
			col=table.Columns[S_DRAW_INVOICE_ID];
			list.Add(col);            
			// ID becomes unique and non-null, so adding a row with an ID already present (for
			// example 5 twice) throws ConstraintException.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            
            
			// Add DateTables to DataSet
			Tables.Add(table);
            
		}		
		#endregion
	}
}
