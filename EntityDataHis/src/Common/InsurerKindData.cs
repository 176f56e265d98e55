using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 数据基础，保险类别
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class InsurerKindData : DataSet
	{
		/// <summary>
		/// These are the column names of S_INSURERKIND. INSURERKINDID is the key, and INSURERKIND
		/// is a separate column.
		/// </summary>
		public const string S_INSURERKIND_INSURERKINDID = @"INSURERKINDID";
		public const string S_INSURERKIND_CODENO = @"CODENO";
		public const string S_INSURERKIND_SPELLNO = @"SPELLNO";
		public const string S_INSURERKIND_CUSTOMNO = @"CUSTOMNO";
		public const string S_INSURERKIND_STROKENO = @"STROKENO";
		public const string S_INSURERKIND_INSURERKIND = @"INSURERKIND";
		
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private InsurerKindData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public InsurerKindData()
		{
			// The schema is built here for new instances only. Deserialized instances restore it
			// from the stream.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable S_INSURERKIND 
			/// </summary>
			table = new DataTable(@"S_INSURERKIND");
			
				/// INSURERKINDID
				/// <summary>
				/// 保险类别	 
				/// 	<summary>
				table.Columns.Add(S_INSURERKIND_INSURERKINDID, typeof(System.String));
				
				/// CODENO
				/// <summary>
				/// 编码	 
				/// 	<summary>
				table.Columns.Add(S_INSURERKIND_CODENO, typeof(System.String));
				
				/// SPELLNO
				/// <summary>
				/// 拼音码	 
				/// 	<summary>
				table.Columns.Add(S_INSURERKIND_SPELLNO, typeof(System.String));
				
				/// CUSTOMNO
				/// <summary>
				/// 自定义码	 
				/// 	<summary>
				table.Columns.Add(S_INSURERKIND_CUSTOMNO, typeof(System.String));
				
				/// STROKENO
				/// <summary>
				/// 五笔码	 
				/// 	<summary>
				table.Columns.Add(S_INSURERKIND_STROKENO, typeof(System.String));
				
				/// INSURERKIND
				table.Columns.Add(S_INSURERKIND_INSURERKIND, typeof(System.String));
			
			// A single-column key on INSURERKINDID.
			list = new System.Collections.ArrayList();
			
			// This column becomes unique and non-null. Inserting a duplicate kind id throws.
			col = table.Columns[S_INSURERKIND_INSURERKINDID];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// The table must be added only once per DataSet, because table names must be unique
			// within it.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
