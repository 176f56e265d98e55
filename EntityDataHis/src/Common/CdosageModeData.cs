using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 数据基础，用药途径数据
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class CdosageModeData : DataSet
	{
		/// <summary>
		/// These are the column names of C_DOSAGE_MODE. The skin-test start and end times are in
		/// minutes but are stored as strings.
		/// </summary>
		public const string C_DOSAGE_MODE_ID = @"ID";
		public const string C_DOSAGE_MODE_DOSAGETYPE = @"DOSAGETYPE";
		/// <summary>
		/// Because STARTEXETIME and ENDEXETIME are String columns, any range check must parse them
		/// first. Compared as text, "10" sorts before "9".
		/// </summary>
		public const string C_DOSAGE_MODE_STARTEXETIME = @"STARTEXETIME";
		public const string C_DOSAGE_MODE_ENDEXETIME = @"ENDEXETIME";
		public const string C_DOSAGE_MODE_DOSAGEBATCH = @"DOSAGEBATCH";
		public const string C_DOSAGE_MODE_CODENO = @"CODENO";
		public const string C_DOSAGE_MODE_SPELLNO = @"SPELLNO";
		public const string C_DOSAGE_MODE_CUSTOMNO = @"CUSTOMNO";
		public const string C_DOSAGE_MODE_STROKENO = @"STROKENO";
		
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private CdosageModeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public CdosageModeData()
		{
			// Builds the schema for new instances only.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable C_DOSAGE_MODE 
			/// </summary>
			table = new DataTable(@"C_DOSAGE_MODE");
			
				/// ID
				/// <summary>
				/// 用药途径代码 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_ID, typeof(System.String));
				
				/// DOSAGETYPE
				/// <summary>
				/// 用药途径描述 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_DOSAGETYPE, typeof(System.String));
				
				/// STARTEXETIME
				/// <summary>
				/// 经验皮试时间(分) 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_STARTEXETIME, typeof(System.String));
				
				/// ENDEXETIME
				/// <summary>
				/// 经验皮试时间截止(分) 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_ENDEXETIME, typeof(System.String));
				
				/// DOSAGEBATCH
				/// <summary>
				/// 用药批次 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_DOSAGEBATCH, typeof(System.String));
				
				/// CODENO
				/// <summary>
				/// 编码 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_CODENO, typeof(System.String));
				
				/// SPELLNO
				/// <summary>
				/// 拼音码 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_SPELLNO, typeof(System.String));
				
				/// CUSTOMNO
				/// <summary>
				/// 自定义码 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_CUSTOMNO, typeof(System.String));
				
				/// STROKENO
				/// <summary>
				/// 五笔码 	 
				/// 	<summary>
				table.Columns.Add(C_DOSAGE_MODE_STROKENO, typeof(System.String));
			
			// A single-column key on the route code ID.
			list = new System.Collections.ArrayList();
			
			// ID becomes unique and non-null. A duplicate route code is rejected on insert.
			col = table.Columns[C_DOSAGE_MODE_ID];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// Registers the table under the name C_DOSAGE_MODE.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
