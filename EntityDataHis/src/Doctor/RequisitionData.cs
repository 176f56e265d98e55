/*
 * Builds an empty DataSet holding one table, C_REQUISITION, with fourteen typed columns whose
 * names are the public constants, so callers can address cells without literal strings. The public
 * constructor calls BuildDataTables, which adds every column, then makes four of them a composite
 * primary key, and only then adds the finished table to Tables. The serialization constructor
 * skips that method and lets the DataSet base restore the tables from the serialized data.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// Serializable, together with the private (SerializationInfo, StreamingContext) constructor,
	/// lets the DataSet base rebuild an instance; BuildDataTables does not run on that path, so
	/// table, col and list stay null there.
	/// </summary>
	[Serializable()]
	[DesignerCategory("Code")]
	public class RequisitionData : DataSet
	{
		#region <表数据库字段>
		public const string C_REQUISITION_ITEMID = "ITEMID";
		public const string C_REQUISITION_REQUISITIONNO = "REQUISITIONNO";		// 申请指针
		public const string C_REQUISITION_CHECKTYPE = "CHECKTYPE";		// 检查类型
		public const string C_REQUISITION_AMOUNT = "AMOUNT";		// 申请单数量
		public const string C_REQUISITION_EXECOFFICEID = "EXECOFFICEID";		// 执行科室编码
		public const string C_REQUISITION_OCCURDATE = "OCCURDATE";		// 发生时间
		public const string C_REQUISITION_DOCTORID = "DOCTORID";		// 执医代码
		public const string C_REQUISITION_INHOSID = "INHOSID";		// 住院流水号
		public const string C_REQUISITION_CURRENTINHOSMARK = "CURRENTINHOSMARK";		// 当前住院标志
		public const string C_REQUISITION_OPERATORID = "OPERATORID";		// 操作员编号
		public const string C_REQUISITION_DIAGNOSEID = "DIAGNOSEID";		// 诊断流水号
		public const string C_REQUISITION_FROMTYPE = "FROMTYPE";		// 类表
		public const string C_REQUISITION_CHECKFLAG = "CHECKFLAG";		// 授权标记
		public const string C_REQUISITION_DETAILACCOUNTID = "DETAILACCOUNTID";		// 费用流水号
		#endregion
		private DataTable table;	// 本Dataset对应数据库表
		private DataColumn col;		// 列对象
		private ArrayList list;		// 主键ArrayList对象

		#region <构造DataSet函数>

		// 构造函数
		private RequisitionData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		// 主构造函数,同时构造了Dataset和DataTable,可被子类调用
		public RequisitionData()
		{
			BuildDataTables();
		}

		// 构造表结构
		private void BuildDataTables()
		{
			#region <构造表Table>
			table = new System.Data.DataTable("C_REQUISITION");
			table.Columns.Add(C_REQUISITION_ITEMID, typeof(string));
			table.Columns.Add(C_REQUISITION_REQUISITIONNO, typeof(string));
			table.Columns.Add(C_REQUISITION_CHECKTYPE, typeof(string));
			table.Columns.Add(C_REQUISITION_AMOUNT, typeof(decimal));
			table.Columns.Add(C_REQUISITION_EXECOFFICEID, typeof(string));
			table.Columns.Add(C_REQUISITION_OCCURDATE, typeof(DateTime));
			table.Columns.Add(C_REQUISITION_DOCTORID, typeof(string));
			table.Columns.Add(C_REQUISITION_INHOSID, typeof(string));
			table.Columns.Add(C_REQUISITION_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(C_REQUISITION_OPERATORID, typeof(string));
			table.Columns.Add(C_REQUISITION_DIAGNOSEID, typeof(string));
			table.Columns.Add(C_REQUISITION_FROMTYPE, typeof(string));
			table.Columns.Add(C_REQUISITION_CHECKFLAG, typeof(int));
			table.Columns.Add(C_REQUISITION_DETAILACCOUNTID, typeof(string));

			#endregion

			#region <设置主键表与延迟加载表>
			list = new ArrayList();
			// The key is ITEMID, REQUISITIONNO, DIAGNOSEID, FROMTYPE in this order, which is also
			// the order Rows.Find expects in its object[]. Setting PrimaryKey makes the four
			// columns non-nullable and unique as a group, so adding a row that repeats all four
			// values throws ConstraintException.
			col = table.Columns[C_REQUISITION_ITEMID];
			list.Add(col);
			col = table.Columns[C_REQUISITION_REQUISITIONNO];
			list.Add(col);
			col = table.Columns[C_REQUISITION_DIAGNOSEID];
			list.Add(col);
			col = table.Columns[C_REQUISITION_FROMTYPE];
			list.Add(col);
			// ArrayList.ToArray(typeof(DataColumn)) returns an Array whose runtime type is
			// DataColumn[], so the cast holds. The columns are fetched by name, so this step has
			// to follow the Columns.Add calls above.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			#endregion

			// 把表加入到此Dataset
			Tables.Add(table);
		}
		#endregion
	}
}
