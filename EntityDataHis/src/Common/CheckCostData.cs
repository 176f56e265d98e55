/*
 * Builds a DataSet with one table, T_CHECK_COST, of eight typed columns keyed on CHECKCOSTID. Only
 * the public constructor creates the schema; the deserialization constructor leaves it to the base
 * DataSet.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{		
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class CheckCostData:DataSet
	{
		#region 构造函数
	
		public CheckCostData() : base() 
		{
			BuildDataTables();
		} 
		private CheckCostData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{ 
		} 
		#endregion		
		
		#region 定义 DataTable 常量
		public const string T_CHECK_COST_CHECKCOSTID = "CHECKCOSTID";
		public const string T_CHECK_COST_REBATEID = "REBATEID";
		public const string T_CHECK_COST_CHECKID = "CHECKID";
		public const string T_CHECK_COST_SELFRATE = "SELFRATE";
		public const string T_CHECK_COST_REBATE = "REBATE";
		public const string T_CHECK_COST_CHECKTYPE = "CHECKTYPE";
		public const string T_CHECK_COST_HOSPAYSCALE = "HOSPAYSCALE";
		public const string T_CHECK_COST_SPECNEEDCOUNT = "SPECNEEDCOUNT";
		#endregion

		#region 定义 DataTable 变量
		/// <summary>
		/// Scratch fields filled by BuildDataTables; they stay null in a deserialized instance.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region 创建表结构
		// 创建表结构		
		private void BuildDataTables()			
		{
		             	
			table = new DataTable("T_CHECK_COST");
            
			//创建表结构并设置主键
			table.Columns.Add(T_CHECK_COST_CHECKCOSTID, typeof(String));
			table.Columns.Add(T_CHECK_COST_REBATEID, typeof(String));
			table.Columns.Add(T_CHECK_COST_CHECKID, typeof(String));
			// SELFRATE and HOSPAYSCALE are Decimal and SPECNEEDCOUNT is Int32; the remaining five
			// columns, REBATE included, are String.
			table.Columns.Add(T_CHECK_COST_SELFRATE, typeof(Decimal));
			table.Columns.Add(T_CHECK_COST_REBATE, typeof(String));
			table.Columns.Add(T_CHECK_COST_CHECKTYPE, typeof(String));
			table.Columns.Add(T_CHECK_COST_HOSPAYSCALE, typeof(Decimal));
			table.Columns.Add(T_CHECK_COST_SPECNEEDCOUNT, typeof(Int32));
            
			list = new ArrayList();
			col=table.Columns[T_CHECK_COST_CHECKCOSTID];
			list.Add(col);            
			// CHECKCOSTID becomes unique and non-null, so adding a row with a duplicate or missing
			// id throws.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            
            
			// Add DateTables to DataSet
			Tables.Add(table);
            
		}		
		#endregion
	}
}
