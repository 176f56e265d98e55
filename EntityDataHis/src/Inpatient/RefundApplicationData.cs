/*
 * Defines a typed DataSet that holds one table, H_REFUNDAPPLICATION_RECORD, with twelve columns
 * whose names are exposed as public string constants. The public constructor builds the schema and
 * a two-column primary key. The serialization constructor instead lets DataSet restore its tables
 * from the serialized data. Callers reach rows through Tables["H_REFUNDAPPLICATION_RECORD"] or
 * Tables[0], using the constants as column names.
 */
using System;
using System.Data;
namespace EntityData.His.Inpatient
{
	/// <summary>
	/// Represents a strong-typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class RefundApplicationData : DataSet
	{

		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_APPLICATIONID = "APPLICATIONID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_APPLICATIONDETAILID = "APPLICATIONDETAILID";//:int
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_INHOSID = "INHOSID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";//:int
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_DETAILACCOUNTID = "DETAILACCOUNTID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_CANCELMARK = "CANCELMARK";//:int
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_APPLICANTID = "APPLICANTID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_APPLICATIONTIME = "APPLICATIONTIME";//:datetime
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_REFUNDTIME = "REFUNDTIME";//:datetime
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_APPLICATIONMARK = "APPLICATIONMARK";//:int
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_APPLICATIONCANCELID = "APPLICATIONCANCELID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_REFUNDAPPLICATION_RECORD_APPLICATIONCANCELTIME = "APPLICATIONCANCELTIME";//:datetime

		/// <summary>
		/// Scratch fields used only while BuildDataTables runs; nothing on the deserialization path
		/// assigns them, so reach the table through Tables rather than through this field.
		/// </summary>
		private DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		#region private - constructor 序列化 主要满足Remoting传输
		/// <summary>
		/// DataSet serialization calls this constructor, and base rebuilds the table, columns and
		/// key from info. BuildDataTables is left out here because a second table with the same
		/// name would make Tables.Add throw.
		/// </summary>
		private RefundApplicationData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region public - constructor 构造函数

		/// <summary>
		/// public constructor 构造函数
		/// </summary>
		public RefundApplicationData()
		{
			// Runs once per new instance, so each new object starts with one empty table that
			// already carries its key.
			BuildDataTables();
		}

		#endregion

		#region private - methods 方法

		/// <summary>
		/// 构造数据集
		/// </summary>
		private void BuildDataTables()
		{

			//	H_REFUNDAPPLICATION_RECORD
			table= new DataTable("H_REFUNDAPPLICATION_RECORD");
					// Columns are added by the constants, so changing a constant's value renames
					// the column. The key lookups below fetch columns by the same constants and
					// must come after these Adds.
					table.Columns.Add(H_REFUNDAPPLICATION_RECORD_APPLICATIONID , typeof(string));//"申请ID");//"APPLICATIONID";//:nvarchar
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_APPLICATIONDETAILID , typeof(int));//"申请流水号");//"APPLICATIONDETAILID";//:int
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_INHOSID , typeof(string));//"内部住院号");//"INHOSID";//:nvarchar
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_CURRENTINHOSMARK , typeof(int));//"是否是在院退款");//"CURRENTINHOSMARK";//:int
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_DETAILACCOUNTID , typeof(string));//"账目ID");//"DETAILACCOUNTID";//:nvarchar
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_CANCELMARK , typeof(int));//"撤消标志");//"CANCELMARK";//:int
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_APPLICANTID , typeof(string));//"申请人");//"APPLICANTID";//:nvarchar
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_APPLICATIONTIME , typeof(DateTime));//"申请时间");//"APPLICATIONTIME";//:datetime
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_REFUNDTIME , typeof(DateTime));//"退款时间");//"REFUNDTIME";//:datetime
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_APPLICATIONMARK , typeof(int));//"应用类型");//"APPLICATIONMARK";//:int
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_APPLICATIONCANCELID , typeof(string));//"撤消人");//"APPLICATIONCANCELID";//:nvarchar
				table.Columns.Add(H_REFUNDAPPLICATION_RECORD_APPLICATIONCANCELTIME , typeof(DateTime));//"撤消时间");//"APPLICATIONCANCELTIME";//:datetime
			list = new System.Collections.ArrayList();
		//key


		col = table.Columns[H_REFUNDAPPLICATION_RECORD_APPLICATIONID];
		// The order in which columns go into the list becomes the order of the primary key.
		list.Add(col);
		col = table.Columns[H_REFUNDAPPLICATION_RECORD_APPLICATIONDETAILID];
		list.Add(col);

		// Setting PrimaryKey makes both columns reject nulls and makes the pair unique. Rows
		// ("A1", 1) and ("A1", 2) can coexist, but adding a second ("A1", 1) throws
		// ConstraintException. Rows.Find takes key values in this order: application id first,
		// then detail number.
		table.PrimaryKey= (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

		// The table is attached last, once its schema and key are complete.
		Tables.Add(table);

	}
	#endregion
}
}
