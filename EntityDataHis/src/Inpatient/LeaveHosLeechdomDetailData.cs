/*
 * Defines a DataSet that holds one table, H_LEAVEHOSLEECHDOM_DETAIL, with fourteen typed columns
 * and a primary key made of five of them. The public constants give the column names, and
 * BuildDataTables adds the columns under those same constants, so callers and the schema stay in
 * step. The public constructor builds the schema. The serialization constructor instead relies on
 * the base DataSet to restore tables from the serialized information.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// LeaveHosLeechdomDetailData 基数据实体类，用于存储记录数据
	/// </summary>
	[Serializable]	
	[DesignerCategory("Code")]
	public class LeaveHosLeechdomDetailData : System.Data.DataSet
	{
		#region Constructor
		/// <summary>
		/// LeaveHosLeechdomDetailData 实体类的构造函数
		/// </summary>
		public LeaveHosLeechdomDetailData()
		{
			// Runs before the object is returned, so a new instance already holds the empty, keyed
			// table and Tables["H_LEAVEHOSLEECHDOM_DETAIL"] can be used at once.
			BuildDataTables();
		}
		#endregion

		#region Private constructor
			/// <summary>
			/// 从指定的序列化信息与上下文反序列化二进制或SOAP格式对象
			/// </summary>
			/// <param name="info"></param>
			/// <param name="context"></param>
			private LeaveHosLeechdomDetailData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info,context)
			{
			}
		#endregion
		#region Private Member Variables

		/// <summary>
		/// Points to the same DataTable object that Tables holds, so any schema change made through
		/// it shows up in the set.
		/// </summary>
		private System.Data.DataTable table;
		//主键列集合
		private ArrayList list;
		/// <summary>
		/// Working slot that BuildDataTables points at each key column in turn; after construction
		/// it refers to the last key column, LEECHDOMSTATE.
		/// </summary>
		private System.Data.DataColumn col;
		#endregion

		#region 构造方法

		#endregion

		#region "H_LEAVEHOSLEECHDOM_DETAIL" DataTable 常量定义

			#region 字段自增列的常量定义

			/// <summary>
			/// 字段自增列的常量定义 列名:"ID"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_ID = "ID";

			#endregion //列自增列 ID

			#region 字段住院流水号的常量定义

			/// <summary>
			/// 字段住院流水号的常量定义 列名:"INHOSID"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_INHOSID = "INHOSID";

			#endregion //列住院流水号 INHOSID

			#region 字段当前住院标记的常量定义

			/// <summary>
			/// 字段当前住院标记的常量定义 列名:"CURRENTINHOSMARK"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";

			#endregion //列当前住院标记 CURRENTINHOSMARK

			#region 字段流水号的常量定义

			/// <summary>
			/// 字段流水号的常量定义 列名:"DETAILACCOUNTID"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_DETAILACCOUNTID = "DETAILACCOUNTID";

			#endregion //列流水号 DETAILACCOUNTID

			#region 字段药品编号的常量定义

			/// <summary>
			/// 字段药品编号的常量定义 列名:"LEECHDOMNO"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMNO = "LEECHDOMNO";

			#endregion //列药品编号 LEECHDOMNO

			#region 字段批次的常量定义

			/// <summary>
			/// 字段批次的常量定义 列名:"LEECHDOMBATCH"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMBATCH = "LEECHDOMBATCH";

			#endregion //列批次 LEECHDOMBATCH

			#region 字段进价的常量定义

			/// <summary>
			/// 字段进价的常量定义 列名:"BUYPRICE"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_BUYPRICE = "BUYPRICE";

			#endregion //列进价 BUYPRICE

			#region 字段数量的常量定义

			/// <summary>
			/// 字段数量的常量定义 列名:"AMOUNT"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_AMOUNT = "AMOUNT";

			#endregion //列数量 AMOUNT

			#region 字段批发价的常量定义

			/// <summary>
			/// 字段批发价的常量定义 列名:"WHOLESALEPRICE"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_WHOLESALEPRICE = "WHOLESALEPRICE";

			#endregion //列批发价 WHOLESALEPRICE

			#region 字段金额的常量定义

			/// <summary>
			/// 字段金额的常量定义 列名:"MONEY"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_MONEY = "MONEY";

			#endregion //列金额 MONEY

			#region 字段零售价的常量定义

			/// <summary>
			/// 字段零售价的常量定义 列名:"RETAILPRICE"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_RETAILPRICE = "RETAILPRICE";

			#endregion //列零售价 RETAILPRICE

			#region 字段库房的常量定义

			/// <summary>
			/// 字段库房的常量定义 列名:"STOREROOMID"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_STOREROOMID = "STOREROOMID";

			#endregion //列库房 STOREROOMID

			#region 字段记录时间的常量定义

			/// <summary>
			/// 字段记录时间的常量定义 列名:"OPERATEDATE"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_OPERATEDATE = "OPERATEDATE";

			#endregion //列记录时间 OPERATEDATE

			#region 字段计费标记的常量定义

			/// <summary>
			/// 字段计费标记的常量定义 列名:"LEECHDOMSTATE"
			/// </summary>
			public const string H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMSTATE = "LEECHDOMSTATE";

			#endregion //列计费标记 LEECHDOMSTATE
            #endregion
 
            #region Private Function

        /// <summary>
        /// Columns must exist before the key is built, because Columns[name] returns null for a
        /// name the table does not have. The table is added to the set only after its key is set.
        /// </summary>
        private void BuildDataTables()
		{
			// H_LEAVEHOSLEECHDOM_DETAIL
			table = new DataTable("H_LEAVEHOSLEECHDOM_DETAIL");
			// Numeric columns, ID included, are typed decimal, so a cell must be read with
			// Convert.ToInt32 or a decimal cast; unboxing it straight to int throws
			// InvalidCastException.
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_ID,typeof(decimal));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_INHOSID,typeof(string));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_CURRENTINHOSMARK,typeof(decimal));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_DETAILACCOUNTID,typeof(string));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMNO,typeof(string));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMBATCH,typeof(string));
			// The prices, AMOUNT and MONEY are kept as separate stored columns, and nothing in
			// this class derives one from the others.
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_BUYPRICE,typeof(decimal));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_AMOUNT,typeof(decimal));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_WHOLESALEPRICE,typeof(decimal));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_MONEY,typeof(decimal));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_RETAILPRICE,typeof(decimal));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_STOREROOMID,typeof(string));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_OPERATEDATE,typeof(System.DateTime));
			table.Columns.Add(H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMSTATE,typeof(decimal));
            // The order of the columns in this list becomes the key order, and Rows.Find expects
            // its values in that order.
            list = new ArrayList();
            col = table.Columns[H_LEAVEHOSLEECHDOM_DETAIL_INHOSID];
            list.Add(col);
            col = table.Columns[H_LEAVEHOSLEECHDOM_DETAIL_DETAILACCOUNTID];
            list.Add(col);
            col = table.Columns[H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMNO];
            list.Add(col);
            col = table.Columns[H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMBATCH];
            list.Add(col);
            col = table.Columns[H_LEAVEHOSLEECHDOM_DETAIL_LEECHDOMSTATE];
            list.Add(col);
            // Rows that match on INHOSID, DETAILACCOUNTID, LEECHDOMNO and LEECHDOMBATCH may
            // coexist if their LEECHDOMSTATE differs, for example 0 and 1. Repeating all five
            // values throws ConstraintException. Setting the key also makes these five columns
            // reject DBNull.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            // BuildDataTables is called only from the public constructor. A second call on the
            // same set would throw DuplicateNameException when it tried to add a table with the
            // same name.
            this.Tables.Add(table);
		}

		#endregion
	}
}
