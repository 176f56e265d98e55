using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 数据基础，项目大类
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("ID")]
	public class InspectCategorydata : DataSet
	{
		/// <summary>
		/// These are the column names of C_INSPECTCATEGORY. INSPECTCATEGORY holds Z for herbal
		/// categories or C for routine items.
		/// </summary>
		public const string C_INSPECTCATEGORY_ID = @"ID";
		public const string C_INSPECTCATEGORY_CODENO = @"CODENO";
		public const string C_INSPECTCATEGORY_SPELLNO = @"SPELLNO";
		public const string C_INSPECTCATEGORY_CUSTOMNO = @"CUSTOMNO";
		public const string C_INSPECTCATEGORY_INSPECTCATEGORY = @"INSPECTCATEGORY";
		
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private InspectCategorydata(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public InspectCategorydata()
		{
			// New instances get their columns here. The serialization path skips this call.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable C_INSPECTCATEGORY 
			/// </summary>
			table = new DataTable(@"C_INSPECTCATEGORY");
			
				/// ID
				/// <summary>
				/// 项目ID 	 
				/// 	<summary>
				table.Columns.Add(C_INSPECTCATEGORY_ID, typeof(System.String));
				
				/// CODENO
				/// <summary>
				/// 编码 	 
				/// 	<summary>
				table.Columns.Add(C_INSPECTCATEGORY_CODENO, typeof(System.String));
				
				/// SPELLNO
				/// <summary>
				/// 拼音码 	 
				/// 	<summary>
				table.Columns.Add(C_INSPECTCATEGORY_SPELLNO, typeof(System.String));
				
				/// CUSTOMNO
				/// <summary>
				/// 自定义码 	 
				/// 	<summary>
				table.Columns.Add(C_INSPECTCATEGORY_CUSTOMNO, typeof(System.String));
				
				/// INSPECTCATEGORY
				/// <summary>
				/// 大类标志	Z-中药类别,C-常规项目
				/// 	<summary>
				table.Columns.Add(C_INSPECTCATEGORY_INSPECTCATEGORY, typeof(System.String));
			
			// The key is ID only. The category flag does not take part in uniqueness.
			list = new System.Collections.ArrayList();
			
			// ID must be present and unique in every row.
			col = table.Columns[C_INSPECTCATEGORY_ID];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// After this line, rows are checked against the key as they are added.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
