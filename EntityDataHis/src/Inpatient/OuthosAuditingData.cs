using System;
using System.Data;
namespace EntityData.His.Inpatient
{
	/// <summary>
	/// Represents a strong-typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class OuthosAuditingData : DataSet
	{

		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_DISEASECODE = "DISEASECODE";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_HOSPITALLEVEL = "HOSPITALLEVEL";//:int
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_INHOSID = "INHOSID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_INHOSTIMES = "INHOSTIMES";//:int
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_OPERATECODE = "OPERATECODE";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_OUTHOSAUDITDATE = "OUTHOSAUDITDATE";//:datetime
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_OUTHOSSTATE = "OUTHOSSTATE";//:int
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_TRANSFERHOSPITAL = "TRANSFERHOSPITAL";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_ALLPAY = "ALLPAY";//:decimal
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_CASHPAY = "CASHPAY";//:decimal
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_ACCOUNTPAY = "ACCOUNTPAY";//:decimal
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_MEDICINECODE = "MEDICINECODE";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_DIAGNOSEID = "DIAGNOSEID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_OUTHOSDISEASE = "OUTHOSDISEASE";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_OUTHOSOFFICEID = "OUTHOSOFFICEID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_FEETYPEID = "FEETYPEID";//:nvarchar
		/// <summary>
		///  相应表的列名
		/// </summary>
		public const string H_OUTHOSAUDITING_OUTHOSCOSTDATE = "OUTHOSCOSTDATE";//:datetime

		private DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		#region private - constructor 序列化 主要满足Remoting传输
		/// <summary>
		/// This deserializing constructor restores the schema and rows from info and skips
		/// BuildDataTables, so the private table, col and list fields stay null on an instance
		/// built this way. Reach the table through Tables instead.
		/// </summary>
		private OuthosAuditingData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region public - constructor 构造函数

		/// <summary>
		/// public constructor 构造函数
		/// </summary>
		public OuthosAuditingData()
		{
			// Each new instance holds a single empty H_OUTHOSAUDITING table with the columns and
			// key set up below.
			BuildDataTables();
		}

		#endregion

		#region private - methods 方法

		/// <summary>
		/// 构造数据集
		/// </summary>
		private void BuildDataTables()
		{

			//	H_OUTHOSAUDITING
			table= new DataTable("H_OUTHOSAUDITING");
					// Column ordinals follow this order. Readers that use positions, or fill the
					// table by position, break if a column is inserted or moved.
					table.Columns.Add(H_OUTHOSAUDITING_DISEASECODE , typeof(string));//"疾病编码");//"DISEASECODE";//:nvarchar
				table.Columns.Add(H_OUTHOSAUDITING_HOSPITALLEVEL , typeof(int));//"医院级别");//"HOSPITALLEVEL";//:int
				table.Columns.Add(H_OUTHOSAUDITING_INHOSID , typeof(string));//"内部住院号");//"INHOSID";//:nvarchar
				table.Columns.Add(H_OUTHOSAUDITING_INHOSTIMES , typeof(int));//"住院次数");//"INHOSTIMES";//:int
				table.Columns.Add(H_OUTHOSAUDITING_OPERATECODE , typeof(string));//"操作操除代码");//"OPERATECODE";//:nvarchar
				table.Columns.Add(H_OUTHOSAUDITING_OUTHOSAUDITDATE , typeof(DateTime));//"稽查日期");//"OUTHOSAUDITDATE";//:datetime
				table.Columns.Add(H_OUTHOSAUDITING_OUTHOSSTATE , typeof(int));//"出院状态");//"OUTHOSSTATE";//:int
				table.Columns.Add(H_OUTHOSAUDITING_TRANSFERHOSPITAL , typeof(string));//"转院至");//"TRANSFERHOSPITAL";//:nvarchar
				// The three amount columns are decimal, not double, so sums of ALLPAY, CASHPAY and
				// ACCOUNTPAY stay exact. Storing a double value into them converts it to decimal.
				table.Columns.Add(H_OUTHOSAUDITING_ALLPAY , typeof(decimal));//"总费用");//"ALLPAY";//:decimal
				table.Columns.Add(H_OUTHOSAUDITING_CASHPAY , typeof(decimal));//"现金支付");//"CASHPAY";//:decimal
				table.Columns.Add(H_OUTHOSAUDITING_ACCOUNTPAY , typeof(decimal));//"账户支付");//"ACCOUNTPAY";//:decimal
				table.Columns.Add(H_OUTHOSAUDITING_MEDICINECODE , typeof(string));//"药品编码");//"MEDICINECODE";//:nvarchar
				table.Columns.Add(H_OUTHOSAUDITING_DIAGNOSEID , typeof(string));//"诊断代码");//"DIAGNOSEID";//:nvarchar
				table.Columns.Add(H_OUTHOSAUDITING_OUTHOSDISEASE , typeof(string));//"完成病症");//"OUTHOSDISEASE";//:nvarchar
				table.Columns.Add(H_OUTHOSAUDITING_OUTHOSOFFICEID , typeof(string));//"出院科室");//"OUTHOSOFFICEID";//:nvarchar
				table.Columns.Add(H_OUTHOSAUDITING_FEETYPEID , typeof(string));//"收费类型类别");//"FEETYPEID";//:nvarchar
				table.Columns.Add(H_OUTHOSAUDITING_OUTHOSCOSTDATE , typeof(DateTime));//"完成时间");//"OUTHOSCOSTDATE";//:datetime
			list = new System.Collections.ArrayList();
		//key


		col = table.Columns[H_OUTHOSAUDITING_INHOSID];
		// The key is INHOSID plus INHOSTIMES. One patient id can appear once for each admission
		// count; for example, id X with times 1 and id X with times 2 are two separate rows.
		list.Add(col);
		col = table.Columns[H_OUTHOSAUDITING_INHOSTIMES];
		list.Add(col);

		// Once the primary key is set, INHOSID and INHOSTIMES reject null. A second row with the
		// same pair throws ConstraintException. A lookup with Rows.Find takes the values in the
		// order id, then times.
		table.PrimaryKey= (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

		// After the table is added it belongs to this DataSet. Adding it to another DataSet throws
		// until it is removed from this one.
		Tables.Add(table);

	}
	#endregion
}
}
