/*
 * Builds a DataSet with one table, E_TECHNICALPOST, of ten columns keyed on the String
 * TECHNICALPOSTID. The public constructor creates the schema through BuildDataTables; the
 * deserialization constructor does not, relying on the base DataSet. The column constants hold
 * bare names that callers use to index rows.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{		
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ETechnicalpostData:DataSet
	{

		#region 构造函数
	
		public ETechnicalpostData() : base() 
		{
			BuildDataTables();
		} 
		/// <summary>
		/// Skips BuildDataTables, so table, col and list stay null here.
		/// </summary>
		private ETechnicalpostData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{ 
		} 

		#endregion		
		
		#region 定义 DataTable 常量
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_COMMENTARY = "COMMENTARY";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_TECHNICALPOSTORDER = "TECHNICALPOSTORDER";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_TECHNICALPOSTID = "TECHNICALPOSTID";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_TECHNICALPOST = "TECHNICALPOST";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_MARKID = "MARKID";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_POSTTYPE = "POSTTYPE";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_POSTRANK = "POSTRANK";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_REGISTERTYPEID = "REGISTERTYPEID";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_CANQUEUE = "CANQUEUE";
		/// <summary>
		/// E_TECHNICALPOST表
		/// </summary>
		public const string E_TECHNICALPOST_REGISTERCLASS = "REGISTERCLASS";
		#endregion

		#region 定义 DataTable 变量
		/// <summary>
		/// Scratch fields assigned only inside BuildDataTables.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region 创建表结构
		// 创建表结构		
		private void BuildDataTables()			
		{
		             	
			table = new DataTable("E_TECHNICALPOST");
            
			//创建表结构并设置主键
			table.Columns.Add(E_TECHNICALPOST_COMMENTARY, typeof(String));
			// TECHNICALPOSTORDER and REGISTERTYPEID are Int32 and the other eight columns are
			// String. A string such as "3" assigned to an Int32 column is converted, while a
			// non-numeric string fails on assignment.
			table.Columns.Add(E_TECHNICALPOST_TECHNICALPOSTORDER, typeof(Int32));
			table.Columns.Add(E_TECHNICALPOST_TECHNICALPOSTID, typeof(String));
			table.Columns.Add(E_TECHNICALPOST_TECHNICALPOST, typeof(String));
			table.Columns.Add(E_TECHNICALPOST_MARKID, typeof(String));
			table.Columns.Add(E_TECHNICALPOST_POSTTYPE, typeof(String));
			table.Columns.Add(E_TECHNICALPOST_POSTRANK, typeof(String));
			table.Columns.Add(E_TECHNICALPOST_REGISTERTYPEID, typeof(Int32));
			table.Columns.Add(E_TECHNICALPOST_CANQUEUE, typeof(String));
			table.Columns.Add(E_TECHNICALPOST_REGISTERCLASS, typeof(String));
            
			list = new ArrayList();
			// The key is the third column rather than the first; choosing it does not change the
			// columns' ordinal order.
			col=table.Columns[E_TECHNICALPOST_TECHNICALPOSTID];
			list.Add(col);            
			// TECHNICALPOSTID becomes unique and non-null, so a second row with the same id throws
			// ConstraintException.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));            
            
			// Add DateTables to DataSet
			Tables.Add(table);
            
		}		
		#endregion
	}
}
