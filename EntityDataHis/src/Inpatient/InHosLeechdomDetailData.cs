/*
 * Builds an empty DataSet with one table, H_INHOSLEECHDOM_DETAIL, made of fifteen typed columns.
 * Each column has a prefixed constant, and all but CHANGERATIO also have a short alias of the same
 * value. The public constructor runs BuildDataTables, which adds the columns, builds a five-column
 * composite key and then adds the table to Tables. The serialization constructor leaves that work
 * to the DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.Inpatient
{
	[Serializable()]
	[DesignerCategory("Code")]
	public class InHosLeechdomDetailData : DataSet
	{
		#region <表数据库字段>
		/// <summary>
		/// ID is a decimal column that is not part of the primary key, so the table itself does not
		/// require it to be set or unique.
		/// </summary>
		public const string H_INHOSLEECHDOM_DETAIL_ID = "ID";
		public const string H_INHOSLEECHDOM_DETAIL_INHOSID = "INHOSID";		// 住院流水号
		public const string H_INHOSLEECHDOM_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_INHOSLEECHDOM_DETAIL_DETAILACCOUNTID = "DETAILACCOUNTID";		// 费用流水号
		public const string H_INHOSLEECHDOM_DETAIL_LEECHDOMNO = "LEECHDOMNO";		// 药品编码
		public const string H_INHOSLEECHDOM_DETAIL_LEECHDOMBATCH = "LEECHDOMBATCH";		// 药品批次
		public const string H_INHOSLEECHDOM_DETAIL_BUYPRICE = "BUYPRICE";		// 购价
		public const string H_INHOSLEECHDOM_DETAIL_AMOUNT = "AMOUNT";		// 数量
		public const string H_INHOSLEECHDOM_DETAIL_WHOLESALEPRICE = "WHOLESALEPRICE";		// 批发价
		public const string H_INHOSLEECHDOM_DETAIL_MONEY = "MONEY";		// 总金额
		public const string H_INHOSLEECHDOM_DETAIL_RETAILPRICE = "RETAILPRICE";		// 零售价
		public const string H_INHOSLEECHDOM_DETAIL_STOREROOMID = "STOREROOMID";		// 药房编码
		public const string H_INHOSLEECHDOM_DETAIL_OPERATEDATE = "OPERATEDATE";		// 操作日期
		public const string H_INHOSLEECHDOM_DETAIL_LEECHDOMSTATE = "LEECHDOMSTATE";		// 药品状态
		public const string H_INHOSLEECHDOM_DETAIL_CHANGERATIO = "CHANGERATIO";		// 折算比例
		public const string H_INHOSLEECHDOM_DETAIL = "H_INHOSLEECHDOM_DETAIL";
		public const string TABLE_INHOSLEECHDOM_DETAIL = H_INHOSLEECHDOM_DETAIL;
		/// <summary>
		/// Each short alias is a const with the same string as its prefixed constant, so either
		/// form names the same column. CHANGERATIO has only the prefixed form.
		/// </summary>
		public const string ID = H_INHOSLEECHDOM_DETAIL_ID;
		public const string INHOSID = H_INHOSLEECHDOM_DETAIL_INHOSID;
		public const string CURRENTINHOSMARK = H_INHOSLEECHDOM_DETAIL_CURRENTINHOSMARK;
		public const string DETAILACCOUNTID = H_INHOSLEECHDOM_DETAIL_DETAILACCOUNTID;
		public const string LEECHDOMNO = H_INHOSLEECHDOM_DETAIL_LEECHDOMNO;
		public const string LEECHDOMBATCH = H_INHOSLEECHDOM_DETAIL_LEECHDOMBATCH;
		public const string BUYPRICE = H_INHOSLEECHDOM_DETAIL_BUYPRICE;
		public const string AMOUNT = H_INHOSLEECHDOM_DETAIL_AMOUNT;
		public const string WHOLESALEPRICE = H_INHOSLEECHDOM_DETAIL_WHOLESALEPRICE;
		public const string MONEY = H_INHOSLEECHDOM_DETAIL_MONEY;
		public const string RETAILPRICE = H_INHOSLEECHDOM_DETAIL_RETAILPRICE;
		public const string STOREROOMID = H_INHOSLEECHDOM_DETAIL_STOREROOMID;
		public const string OPERATEDATE = H_INHOSLEECHDOM_DETAIL_OPERATEDATE;
		public const string LEECHDOMSTATE = H_INHOSLEECHDOM_DETAIL_LEECHDOMSTATE;
		#endregion
		private DataTable table;	// 本Dataset对应数据库表
		private DataColumn col;		// 列对象
		private ArrayList list;		// 主键ArrayList对象

		#region <构造DataSet函数>

		// 构造函数
		private InHosLeechdomDetailData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		// 主构造函数,同时构造了Dataset和DataTable,可被子类调用
		public InHosLeechdomDetailData()
		{
			BuildDataTables();
		}

		// 构造表结构
		private void BuildDataTables()
		{
			#region <构造表Table>
			table = new System.Data.DataTable("H_INHOSLEECHDOM_DETAIL");
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_ID, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_INHOSID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_CURRENTINHOSMARK, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_LEECHDOMNO, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_LEECHDOMBATCH, typeof(string));
			// BUYPRICE, AMOUNT, WHOLESALEPRICE, MONEY and RETAILPRICE are independent decimal
			// columns with no Expression set, so MONEY is stored as given and never derived from
			// AMOUNT and a price.
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_BUYPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_AMOUNT, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_WHOLESALEPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_MONEY, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_RETAILPRICE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_STOREROOMID, typeof(string));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_OPERATEDATE, typeof(DateTime));
			// LEECHDOMSTATE is decimal and belongs to the key below, so it cannot be DBNull.
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_LEECHDOMSTATE, typeof(decimal));
			table.Columns.Add(H_INHOSLEECHDOM_DETAIL_CHANGERATIO, typeof(decimal));

			#endregion

			#region <设置主键表与唯一约束表>
			list = new ArrayList();
			// The key is INHOSID, DETAILACCOUNTID, LEECHDOMNO, LEECHDOMBATCH, LEECHDOMSTATE in
			// this order. For example, two rows that match in the first four columns but have
			// LEECHDOMSTATE 0 and 1 can coexist, but a third row with the same five values throws
			// ConstraintException. All five must be non-null, and Rows.Find needs five values in
			// this order.
			col = table.Columns[H_INHOSLEECHDOM_DETAIL_INHOSID];
			list.Add(col);
			col = table.Columns[H_INHOSLEECHDOM_DETAIL_DETAILACCOUNTID];
			list.Add(col);
			col = table.Columns[H_INHOSLEECHDOM_DETAIL_LEECHDOMNO];
			list.Add(col);
			col = table.Columns[H_INHOSLEECHDOM_DETAIL_LEECHDOMBATCH];
			list.Add(col);
			col = table.Columns[H_INHOSLEECHDOM_DETAIL_LEECHDOMSTATE];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			#endregion

			// 把表加入到此Dataset
			Tables.Add(table);
		}
		#endregion
	}
}
