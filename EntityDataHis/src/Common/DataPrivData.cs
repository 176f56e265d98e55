using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 基础资料,权限
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class DataPrivData : DataSet
	{
		/// <summary>
		/// These are the column names of T_DATA_PRIVILEGE. PRIVILEGEID is the key.
		/// </summary>
		public const string T_DATA_PRIVILEGE_PRIVILEGEID = @"PRIVILEGEID";
		public const string T_DATA_PRIVILEGE_PRIVILEGE = @"PRIVILEGE";
		public const string T_DATA_PRIVILEGE_COMMENTARY = @"COMMENTARY";
		
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private DataPrivData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public DataPrivData()
		{
			// Builds the single table for new instances.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable T_DATA_PRIVILEGE 
			/// </summary>
			table = new DataTable(@"T_DATA_PRIVILEGE");
			
				/// PRIVILEGEID
				/// <summary>
				/// 权限代码 	 
				/// 	<summary>
				table.Columns.Add(T_DATA_PRIVILEGE_PRIVILEGEID, typeof(System.String));
				
				/// PRIVILEGE
				/// <summary>
				/// 权限	 
				/// 	<summary>
				table.Columns.Add(T_DATA_PRIVILEGE_PRIVILEGE, typeof(System.String));
				
				/// COMMENTARY
				/// <summary>
				/// 注释	 
				/// 	<summary>
				table.Columns.Add(T_DATA_PRIVILEGE_COMMENTARY, typeof(System.String));
			
			// A single-column key on PRIVILEGEID, so each privilege code appears at most once.
			list = new System.Collections.ArrayList();
			
			// PRIVILEGEID becomes non-null and unique. A duplicate code is rejected on insert.
			col = table.Columns[T_DATA_PRIVILEGE_PRIVILEGEID];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// Registers the table under the name T_DATA_PRIVILEGE.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
