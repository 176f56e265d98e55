using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Clinic
{
	/// <summary>
	/// 住院三级病历
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class HospitalCardData : DataSet
	{
		/// <summary>
		/// These constants carry no table prefix, unlike the other classes, but they are still the
		/// exact column names of H_HOSPITAL_CARD.
		/// </summary>
		public const string DIAGNOSEID = @"DIAGNOSEID";
		public const string INHOSCONDITION = @"INHOSCONDITION";
		public const string OPERATIONNAME = @"OPERATIONNAME";
		/// <summary>
		/// DESIGNINHOSDATE is the only DateTime column. INHOSCONDITION is a string code: 1 for
		/// critical, 2 for urgent, 3 for ordinary.
		/// </summary>
		public const string DESIGNINHOSDATE = @"DESIGNINHOSDATE";
		public const string ISOLATIONMETHOD = @"ISOLATIONMETHOD";
		public const string TRANSFERMETHOD = @"TRANSFERMETHOD";
		public const string FOOD = @"FOOD";
		public const string REMARKS = @"REMARKS";
		/// <summary>
		/// The value of DOCTRONAME is the column name itself. Any stored data or query must use
		/// this spelling.
		/// </summary>
		public const string DOCTRONAME = @"DOCTRONAME";
		public const string DOCTORID = @"DOCTORID";
		public const string CONTACTPERSON = @"CONTACTPERSON";
		public const string INHOSOFFICE = @"INHOSOFFICE";
		
		/// <summary>
		/// These are construction scratch fields only.
		/// </summary>
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;
	
	
		/// <summary>
		/// 序列化构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private HospitalCardData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		public HospitalCardData()
		{
			// Only normal construction builds the columns. Deserialized instances take them from
			// the stream.
			BuildDataTables();
		}
	
		/// <summary>
		/// 构建DataTables
		/// </summary>
		private void BuildDataTables()
		{
			/// <summary>
			/// datatable H_HOSPITAL_CARD 
			/// </summary>
			table = new DataTable(@"H_HOSPITAL_CARD");
			
				/// DIAGNOSEID
				/// <summary>
				/// 诊断单号 	 
				/// 	<summary>
				table.Columns.Add(DIAGNOSEID, typeof(System.String));
				
				/// INHOSCONDITION
				/// <summary>
				/// 入院病情	1-危重,2-急,3-一般
				/// 	<summary>
				table.Columns.Add(INHOSCONDITION, typeof(System.String));
				
				/// OPERATIONNAME
				/// <summary>
				/// 手术名称 	 
				/// 	<summary>
				table.Columns.Add(OPERATIONNAME, typeof(System.String));
				
				/// DESIGNINHOSDATE
				/// <summary>
				/// 预计入院时间 	 
				/// 	<summary>
				table.Columns.Add(DESIGNINHOSDATE, typeof(System.DateTime));
				
				/// ISOLATIONMETHOD
				/// <summary>
				/// 隔离措施 	 
				/// 	<summary>
				table.Columns.Add(ISOLATIONMETHOD, typeof(System.String));
				
				/// TRANSFERMETHOD
				/// <summary>
				/// 转送方式 	 
				/// 	<summary>
				table.Columns.Add(TRANSFERMETHOD, typeof(System.String));
				
				/// FOOD
				/// <summary>
				/// 饮食类型 	 
				/// 	<summary>
				table.Columns.Add(FOOD, typeof(System.String));				
				/// REMARKS
				/// <summary>
				/// 备注 	 
				/// 	<summary>
				table.Columns.Add(REMARKS, typeof(System.String));
				
				/// DOCTRONAME
				/// <summary>
				/// 医生姓名 	 
				/// 	<summary>
				table.Columns.Add(DOCTRONAME, typeof(System.String));
				
				/// DOCTORID
				/// <summary>
				/// 职工ID 	 
				/// 	<summary>
				table.Columns.Add(DOCTORID, typeof(System.String));
				
				/// CONTACTPERSON
				/// <summary>
				/// 住院联系人	住院期间经常联系的人
				/// 	<summary>
				table.Columns.Add(CONTACTPERSON, typeof(System.String));
				
				/// INHOSOFFICE
				/// <summary>
				/// 住院所在科室 	 
				/// 	<summary>
				table.Columns.Add(INHOSOFFICE, typeof(System.String));
			
			// The key is DIAGNOSEID alone, so there is at most one card per diagnosis id.
			list = new System.Collections.ArrayList();
			
			// DIAGNOSEID becomes non-null and unique. A second card for the same diagnosis throws
			// a ConstraintException.
			col = table.Columns[DIAGNOSEID];
			
			list.Add(col);
			
			table.PrimaryKey = ((DataColumn[])(list.ToArray(typeof(DataColumn))));
			
			
			// The table is added after its key is set, under the name H_HOSPITAL_CARD.
			Tables.Add(table);
			
		} 
		
		#region 重复表字段访问
		
			
		#endregion // 重复表字段访问
		
	} //end of root class
	
}
