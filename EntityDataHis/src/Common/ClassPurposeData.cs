using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 药品类别用途
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ClassPurposeData : DataSet
	{
		/// <summary>
		/// These are the column names of T_CLASS_PURPOSE. The class and purpose columns together
		/// form the key.
		/// </summary>
		public const string T_CLASS_PURPOSE_LEECHDOMCLASSNO = @"LEECHDOMCLASSNO";
		public const string T_CLASS_PURPOSE_CLASSPURPOSE = @"CLASSPURPOSE";
		public const string T_CLASS_PURPOSE_LEECHDOMPURPOSENO = @"LEECHDOMPURPOSENO";
		
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private ClassPurposeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public ClassPurposeData()
		{
			// Builds the schema on normal construction.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable T_CLASS_PURPOSE 
			/// </summary>
			table = new DataTable(@"T_CLASS_PURPOSE");
			
				/// LEECHDOMCLASSNO
				/// <summary>
				/// 药品类别	药品的父类，如果没有则为0
				/// 	<summary>
				table.Columns.Add(T_CLASS_PURPOSE_LEECHDOMCLASSNO, typeof(System.String));
				
				/// CLASSPURPOSE
				/// <summary>
				/// 药品类别用途	关联药品类别用途
				/// 	<summary>
				table.Columns.Add(T_CLASS_PURPOSE_CLASSPURPOSE, typeof(System.String));
				
				/// LEECHDOMPURPOSENO
				/// <summary>
				/// 药品用途 	 
				/// 	<summary>
				table.Columns.Add(T_CLASS_PURPOSE_LEECHDOMPURPOSENO, typeof(System.String));
			
			// This is the only table here with a two-column key. Both columns are collected in
			// order.
			list = new System.Collections.ArrayList();
			
			// The key is LEECHDOMCLASSNO first and CLASSPURPOSE second. Rows.Find must pass the
			// values in that order, for example Find(new object[] { classNo, purpose }).
			col = table.Columns[T_CLASS_PURPOSE_LEECHDOMCLASSNO];
			
			list.Add(col);
			
			// Each column in the key becomes non-null. Only the pair must be unique, so one class
			// may appear with several purposes.
			col = table.Columns[T_CLASS_PURPOSE_CLASSPURPOSE];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// The table is attached after the composite key is set.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
