/*
 * Builds a DataSet with one table, C_AUTOMEDORD_DETAIL, of eight columns whose primary key is the
 * pair ITEMNO and AUTOMEDORDID. The public constructor runs BuildDataTables, while the
 * deserialization constructor relies on the base DataSet. The nested Entity class re-exports three
 * of the column names for code that refers to them through it.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{		
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class AutoMedOrdDetailData:DataSet
	{
		#region 构造函数
	
		public AutoMedOrdDetailData() : base() 
		{
			BuildDataTables();
		} 
		/// <summary>
		/// Skips BuildDataTables, so a deserialized instance carries only what the base constructor
		/// restores.
		/// </summary>
		private AutoMedOrdDetailData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{ 
		} 
		#endregion		
		
		#region 定义 DataTable 常量
		public const string C_AUTOMEDORD_DETAIL_ITEMNO = "ITEMNO";
		public const string C_AUTOMEDORD_DETAIL_MEDORDTYPE = "MEDORDTYPE";
		public const string C_AUTOMEDORD_DETAIL_AMOUNT = "AMOUNT";
		public const string C_AUTOMEDORD_DETAIL_EXECOFFICEID = "EXECOFFICEID";
		public const string C_AUTOMEDORD_DETAIL_AUTOMEDORDID = "AUTOMEDORDID";
		public const string C_AUTOMEDORD_DETAIL_OPERATORID = "OPERATORID";
		public const string C_AUTOMEDORD_DETAIL_ITEM = "ITEM";
		public const string C_AUTOMEDORD_DETAIL_EXECOFFICENAME = "EXECOFFICENAME";
		#endregion

		#region 定义 DataTable 变量
		/// <summary>
		/// Column names of the C_AUTOMEDORD_DETAIL table, as Rules address them (AutoMedOrdDetailData.Entity.COLUMN).
		/// </summary>
		public class Entity
		{
			/// <summary>
			/// Each alias equals its C_AUTOMEDORD_DETAIL_ constant, so both spellings reach the
			/// same column; the other five columns have no alias here.
			/// </summary>
			public const string AMOUNT = C_AUTOMEDORD_DETAIL_AMOUNT;
			public const string ITEMNO = C_AUTOMEDORD_DETAIL_ITEMNO;
			public const string MEDORDTYPE = C_AUTOMEDORD_DETAIL_MEDORDTYPE;
		}

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region 创建表结构
		// 创建表结构		
		private void BuildDataTables()			
		{
		             	
			table = new DataTable("C_AUTOMEDORD_DETAIL");
            
			//创建表结构并设置主键
			table.Columns.Add(C_AUTOMEDORD_DETAIL_ITEMNO, typeof(String));
			table.Columns.Add(C_AUTOMEDORD_DETAIL_MEDORDTYPE, typeof(String));
			// AMOUNT is the only Decimal column; the other seven are String.
			table.Columns.Add(C_AUTOMEDORD_DETAIL_AMOUNT, typeof(Decimal));
			table.Columns.Add(C_AUTOMEDORD_DETAIL_EXECOFFICEID, typeof(String));
			table.Columns.Add(C_AUTOMEDORD_DETAIL_AUTOMEDORDID, typeof(String));
			table.Columns.Add(C_AUTOMEDORD_DETAIL_OPERATORID, typeof(String));
			table.Columns.Add(C_AUTOMEDORD_DETAIL_ITEM, typeof(String));
			table.Columns.Add(C_AUTOMEDORD_DETAIL_EXECOFFICENAME, typeof(String));
            
		    list = new ArrayList();
			col=table.Columns[C_AUTOMEDORD_DETAIL_ITEMNO];
			list.Add(col);            
			col=table.Columns[C_AUTOMEDORD_DETAIL_AUTOMEDORDID];
			list.Add(col);            
			// The key is composite, in the order the columns were added. Rows ("1","X") and
			// ("1","Y") can coexist, but a second ("1","X") throws ConstraintException, and a null
			// in either column is rejected.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));  
			Tables.Add(table);
		}		
		#endregion
	}
}
