/*
 * Builds an empty DataSet with one table, H_TRANSFER_OFFICE, with eleven typed columns named by
 * the public constants and keyed on TRANSFEROFFICEID. The public constructor runs BuildDataTables,
 * which adds the columns, sets the key and then adds the table to Tables. The serialization
 * constructor relies on the DataSet base and leaves the private fields unset.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.Inpatient
{
	[Serializable()]
	[DesignerCategory("Code")]
	public class ChangeBedData : DataSet
	{
		#region <表数据库字段>
		public const string H_TRANSFER_OFFICE_TRANSFEROFFICEID = "TRANSFEROFFICEID";		// 科内床位调动编号
		public const string H_TRANSFER_OFFICE_INHOSID = "INHOSID";		// 住院流水号
		public const string H_TRANSFER_OFFICE_CURRENTINHOSMARK = "CURRENTINHOSMARK";		// 当前住院标志
		public const string H_TRANSFER_OFFICE_TRANSFEROUTOFFICEID = "TRANSFEROUTOFFICEID";		// 调出科室编码
		public const string H_TRANSFER_OFFICE_PRIMEBEDID = "PRIMEBEDID";		// 原床号
		public const string H_TRANSFER_OFFICE_TRANSFERINOFFICEID = "TRANSFERINOFFICEID";		// 调入科室
		public const string H_TRANSFER_OFFICE_NOWBEDID = "NOWBEDID";		// 当前床号
		public const string H_TRANSFER_OFFICE_TRANSFERTIME = "TRANSFERTIME";		// 调床申请时间
		public const string H_TRANSFER_OFFICE_DEALTIME = "DEALTIME";		// 执行时间
		public const string H_TRANSFER_OFFICE_OPERATORID = "OPERATORID";		// 操作员
		public const string H_TRANSFER_OFFICE_MARK = "MARK";		// 备注
		#endregion
		private DataTable table;	// 本Dataset对应数据库表
		private DataColumn col;		// 列对象
		private ArrayList list;		// 主键ArrayList对象

		#region <构造DataSet函数>

		// 构造函数
		private ChangeBedData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		// 主构造函数,同时构造了Dataset和DataTable,可被子类调用
		public ChangeBedData()
		{
			BuildDataTables();
		}

		// 构造表结构
		private void BuildDataTables()
		{
			#region <构造表Table>
			table = new System.Data.DataTable("H_TRANSFER_OFFICE");
			table.Columns.Add(H_TRANSFER_OFFICE_TRANSFEROFFICEID, typeof(string));
			table.Columns.Add(H_TRANSFER_OFFICE_INHOSID, typeof(string));
			// CURRENTINHOSMARK is decimal here, whereas the same-named column is int in
			// RequisitionData and TendDetailData, so a value read from this table comes back boxed
			// as decimal.
			table.Columns.Add(H_TRANSFER_OFFICE_CURRENTINHOSMARK, typeof(decimal));
			table.Columns.Add(H_TRANSFER_OFFICE_TRANSFEROUTOFFICEID, typeof(string));
			table.Columns.Add(H_TRANSFER_OFFICE_PRIMEBEDID, typeof(string));
			table.Columns.Add(H_TRANSFER_OFFICE_TRANSFERINOFFICEID, typeof(string));
			table.Columns.Add(H_TRANSFER_OFFICE_NOWBEDID, typeof(string));
			// TRANSFERTIME and DEALTIME are both DateTime. Nothing in this table orders them or
			// requires DEALTIME to be set.
			table.Columns.Add(H_TRANSFER_OFFICE_TRANSFERTIME, typeof(DateTime));
			table.Columns.Add(H_TRANSFER_OFFICE_DEALTIME, typeof(DateTime));
			table.Columns.Add(H_TRANSFER_OFFICE_OPERATORID, typeof(string));
			table.Columns.Add(H_TRANSFER_OFFICE_MARK, typeof(string));

			#endregion

			#region <设置主键表与唯一约束表>
			list = new ArrayList();
			// Only TRANSFEROFFICEID is in the key, so one INHOSID can have any number of rows
			// here, one for each distinct TRANSFEROFFICEID.
			col = table.Columns[H_TRANSFER_OFFICE_TRANSFEROFFICEID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			#endregion

			// 把表加入到此Dataset
			Tables.Add(table);
		}
		#endregion
	}
}
