using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 结算，病种病例档
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class T_SINGLEDISEASEData : DataSet
	{
		/// <summary>
		/// These constants are the exact column names used in the table, so rows can be read and
		/// written by name. Renaming a value breaks any code or stored data that expects that name.
		/// </summary>
		public const string T_SINGLEDISEASE_LIMITEDMONEY = @"LIMITEDMONEY";
		public const string T_SINGLEDISEASE_REMINDMONEY = @"REMINDMONEY";
		public const string T_SINGLEDISEASE_SICKNESSID = @"SICKNESSID";
		public const string T_SINGLEDISEASE_SICKNESSNAME = @"SICKNESSNAME";
		public const string T_SINGLEDISEASE_CODENO = @"CODENO";
		public const string T_SINGLEDISEASE_CUSTOMNO = @"CUSTOMNO";
		public const string T_SINGLEDISEASE_SPELLNO = @"SPELLNO";
		public const string T_SINGLEDISEASE_STROKENO = @"STROKENO";
		
		/// <summary>
		/// These fields are only used while the constructor builds the table. They keep their last
		/// values afterwards but are not read again.
		/// </summary>
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private T_SINGLEDISEASEData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public T_SINGLEDISEASEData()
		{
			// Only the parameterless constructor builds the schema. The serialization constructor
			// instead rebuilds its tables from the serialized data.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable T_SINGLEDISEASE 
			/// </summary>
			table = new DataTable(@"T_SINGLEDISEASE");
			
				/// SICKNESSID
				/// <summary>
				/// 	病种	 
				/// 	<summary>
				table.Columns.Add(T_SINGLEDISEASE_SICKNESSID, typeof(System.String));
				
				/// LIMITEDMONEY
				/// <summary>
				/// 	限额	 
				/// 	<summary>
				table.Columns.Add(T_SINGLEDISEASE_LIMITEDMONEY, typeof(System.Decimal));
				
				/// REMINDMONEY
				/// <summary>
				/// 	提示费用	 
				/// 	<summary>
				table.Columns.Add(T_SINGLEDISEASE_REMINDMONEY, typeof(System.Decimal));
				
				/// SICKNESSNAME
				/// <summary>
				/// 	病种名称	 
				/// 	<summary>
				table.Columns.Add(T_SINGLEDISEASE_SICKNESSNAME, typeof(System.String));
				
				/// CODENO
				/// <summary>
				/// 	编码	 
				/// 	<summary>
				table.Columns.Add(T_SINGLEDISEASE_CODENO, typeof(System.String));
				
				/// CUSTOMNO
				/// <summary>
				/// 	自定义码	 
				/// 	<summary>
				table.Columns.Add(T_SINGLEDISEASE_CUSTOMNO, typeof(System.String));
				
				/// SPELLNO
				/// <summary>
				/// 	拼音码	 
				/// 	<summary>
				table.Columns.Add(T_SINGLEDISEASE_SPELLNO, typeof(System.String));
				
				/// STROKENO
				/// <summary>
				/// 	五笔码	 
				/// 	<summary>
				table.Columns.Add(T_SINGLEDISEASE_STROKENO, typeof(System.String));
			
			// Primary key columns are collected here and then turned into an array. For this table
			// the key is SICKNESSID alone.
			list = new System.Collections.ArrayList();
			
			// Setting SICKNESSID as the key makes it unique and non-null. Adding a second row with
			// the same disease id throws a ConstraintException.
			col = table.Columns[T_SINGLEDISEASE_SICKNESSID];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// The table is attached only after its columns and key are set, so the DataSet holds
			// it fully formed. Adding a second table named T_SINGLEDISEASE to the same DataSet
			// would throw.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
