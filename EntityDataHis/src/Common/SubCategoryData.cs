using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 数据基础，手术子类别
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("ID")]
	public class SubCategoryData : DataSet
	{
		/// <summary>
		/// These are the column names of C_SUBCATEGORY. ID is the key, and IDTYPE takes one-letter
		/// codes such as M for drug items.
		/// </summary>
		public const string C_SUBCATEGORY_ID = @"ID";
		public const string C_SUBCATEGORY_CODENO = @"CODENO";
		public const string C_SUBCATEGORY_SPELLNO = @"SPELLNO";
		public const string C_SUBCATEGORY_CUSTOMNO = @"CUSTOMNO";
		public const string C_SUBCATEGORY_INSPECTCATEGORY = @"INSPECTCATEGORY";
		public const string C_SUBCATEGORY_SUBCATEGORY = @"SUBCATEGORY";
		public const string C_SUBCATEGORY_IDTYPE = @"IDTYPE"; 
		
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private SubCategoryData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public SubCategoryData()
		{
			// The schema is built only on normal construction. After deserialization, the tables
			// come from the serialized state.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable C_SUBCATEGORY 
			/// </summary>
			table = new DataTable(@"C_SUBCATEGORY");
			
				/// ID
				/// <summary>
				/// 项目ID 	 
				/// 	<summary>
				table.Columns.Add(C_SUBCATEGORY_ID, typeof(System.String));
				
				/// CODENO
				/// <summary>
				/// 编码 	 
				/// 	<summary>
				table.Columns.Add(C_SUBCATEGORY_CODENO, typeof(System.String));
				
				/// SPELLNO
				/// <summary>
				/// 拼音码 	 
				/// 	<summary>
				table.Columns.Add(C_SUBCATEGORY_SPELLNO, typeof(System.String));
				
				/// CUSTOMNO
				/// <summary>
				/// 自定义码 	 
				/// 	<summary>
				table.Columns.Add(C_SUBCATEGORY_CUSTOMNO, typeof(System.String));
				
				/// INSPECTCATEGORY
				/// <summary>
				/// 检查大类	Z-中药类别,C-常规项目
				/// 	<summary>
				table.Columns.Add(C_SUBCATEGORY_INSPECTCATEGORY, typeof(System.String));
				
				/// SUBCATEGORY
				/// <summary>
				/// 子类	ID-项目ID,INSPECTCATEGORY-项目大类
				/// 	<summary>
				table.Columns.Add(C_SUBCATEGORY_SUBCATEGORY, typeof(System.String));
				
				/// IDTYPE
				/// <summary>
				/// 项目分类	C-检验项目,T-医疗项目,M-药品项目,Z-挂号级别,G-科室分类,F-收费项目,O-医嘱项目，S-士兵，L-对象类别
				/// 	<summary>
				table.Columns.Add(C_SUBCATEGORY_IDTYPE, typeof(System.String));
			
			// The key holds a single column, ID. Rows that share an ID but differ in IDTYPE cannot
			// both be held in this table.
			list = new System.Collections.ArrayList();
			
			// As the primary key, ID becomes unique and cannot be null. A duplicate or missing ID
			// is rejected when the row is added.
			col = table.Columns[C_SUBCATEGORY_ID];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// The table is added after its key is set, so the constraint is in force before any
			// rows arrive.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
