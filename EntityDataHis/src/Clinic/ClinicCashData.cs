/*
 * Defines a typed DataSet for the cashier shift table D_CLINICCASH, with a business date,
 * handed-over amount, hand-over and take-over times, a balanced flag, operator ID and name,
 * charging window and a BALANCETIME column. BuildDataTables, run by the public constructor, adds
 * these nine columns and keys the table on operator ID plus OPERATETIME. The private constructor
 * serves deserialization. TableName and the *_FIELD constants give callers other names for the
 * same table and columns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Clinic
{
	/// <summary>
	/// ClinicCash
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class ClinicCashData : System.Data.DataSet
	{
		/// <summary>
		/// 业务日期
		/// </summary>
		public const string D_CLINICCASH_OPERATEDATE = "OPERATEDATE";
		/// <summary>
		/// 交班金额
		/// </summary>
		public const string D_CLINICCASH_BALANCEMONEY = "BALANCEMONEY";
		/// <summary>
		/// 交班时间
		/// </summary>
		public const string D_CLINICCASH_OPERATETIME = "OPERATETIME";
		/// <summary>
		/// 接班时间
		/// </summary>
		public const string D_CLINICCASH_CHECKTIME = "CHECKTIME";
		/// <summary>
		/// 是否交班
		/// </summary>
		public const string D_CLINICCASH_ISBALANCE = "ISBALANCE";
		/// <summary>
		/// 收费员ID
		/// </summary>
		public const string D_CLINICCASH_OPERATORID = "OPERATORID";
		/// <summary>
		/// 收费窗口
		/// </summary>
		public const string D_CLINICCASH_OFFICETYPE = "OFFICETYPE";
		/// <summary>
		/// 收费员姓名
		/// </summary>
		public const string D_CLINICCASH_OPERATORNAME = "OPERATORNAME";
		/// <summary>
		/// 表名
		/// </summary>
		public const string TableName = "D_CLINICCASH";
		/// <summary>
		/// 交班时间键
		/// </summary>
		public const string BALANCETIME_FIELD = "BALANCETIME";
		/// <summary>
		/// Each of these holds the same string as the matching D_CLINICCASH_ constant, so either
		/// name addresses one column; OPERATORNAME has no such alias.
		/// </summary>
		public const string OPERATEDATE_FIELD = "OPERATEDATE";
		public const string BALANCEMONEY_FIELD = "BALANCEMONEY";
		public const string OPERATETIME_FIELD = "OPERATETIME";
		public const string CHECKTIME_FIELD = "CHECKTIME";
		public const string ISBALANCE_FIELD = "ISBALANCE";
		public const string OPERATORID_FIELD = "OPERATORID";
		public const string OFFICETYPE_FIELD = "OFFICETYPE";
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		private ClinicCashData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public ClinicCashData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("D_CLINICCASH");
			table.Columns.Add(D_CLINICCASH_OPERATEDATE, typeof(System.DateTime));
			table.Columns.Add(D_CLINICCASH_BALANCEMONEY, typeof(System.Decimal));
			table.Columns.Add(D_CLINICCASH_OPERATETIME, typeof(System.DateTime));
			table.Columns.Add(D_CLINICCASH_CHECKTIME, typeof(System.DateTime));
			table.Columns.Add(D_CLINICCASH_ISBALANCE, typeof(System.Int32));
			table.Columns.Add(D_CLINICCASH_OPERATORID, typeof(System.String));
			table.Columns.Add(D_CLINICCASH_OFFICETYPE, typeof(System.String));
			table.Columns.Add(D_CLINICCASH_OPERATORNAME, typeof(System.String));
			// BALANCETIME has no D_CLINICCASH_ constant and is reached only through
			// BALANCETIME_FIELD.
			table.Columns.Add(BALANCETIME_FIELD, typeof(System.DateTime));
			list = new ArrayList();
			col = table.Columns[D_CLINICCASH_OPERATORID];
			list.Add(col);
			col = table.Columns[D_CLINICCASH_OPERATETIME];
			list.Add(col);
			// With this composite key, operator 'A' may have rows at 08:00 and at 16:00, but a
			// second row for 'A' at 08:00 is rejected. Neither OPERATORID nor OPERATETIME may be
			// null.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
