/*
 * Builds an empty DataSet with one four-column table, D_GROUPDETAIL, keyed on three of those
 * columns. The public constructor runs BuildDataTables, which adds the columns, sets the key and
 * adds the table to Tables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.Inpatient
{
	[Serializable()]
	[DesignerCategory("Code")]
	public class DoctorGroupMgrDetailData : DataSet
	{
		#region <表数据库字段>
		public const string D_GROUPDETAIL_ITEMNAME = "ITEMNAME";		// 组名
		public const string D_GROUPDETAIL_DOCTORID = "DOCTORID";		// 医师编码
		public const string D_GROUPDETAIL_INDATE = "INDATE";		// 进入时间
		public const string D_GROUPDETAIL_OUTDATE = "OUTDATE";		// 退出时间
		#endregion
		private DataTable table;	// 本Dataset对应数据库表
		private DataColumn col;		// 列对象
		private ArrayList list;		// 主键ArrayList对象

		#region <构造DataSet函数>

		// 构造函数
		private DoctorGroupMgrDetailData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		// 主构造函数,同时构造了Dataset和DataTable,可被子类调用
		public DoctorGroupMgrDetailData()
		{
			BuildDataTables();
		}

		// 构造表结构
		private void BuildDataTables()
		{
			#region <构造表Table>
			table = new System.Data.DataTable("D_GROUPDETAIL");
			table.Columns.Add(D_GROUPDETAIL_ITEMNAME, typeof(string));
			table.Columns.Add(D_GROUPDETAIL_DOCTORID, typeof(string));
			table.Columns.Add(D_GROUPDETAIL_INDATE, typeof(DateTime));
			table.Columns.Add(D_GROUPDETAIL_OUTDATE, typeof(DateTime));

			#endregion

			#region <设置主键表与唯一约束表>
			list = new ArrayList();
			// The key is ITEMNAME, DOCTORID, INDATE. The same DOCTORID can therefore appear in one
			// ITEMNAME group several times with different INDATE values, but repeating all three
			// throws ConstraintException. INDATE may not be DBNull, while OUTDATE, outside the
			// key, may stay DBNull.
			col = table.Columns[D_GROUPDETAIL_ITEMNAME];
			list.Add(col);
			col = table.Columns[D_GROUPDETAIL_DOCTORID];
			list.Add(col);
			col = table.Columns[D_GROUPDETAIL_INDATE];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			#endregion
			
			// 把表加入到此Dataset
			Tables.Add(table);
		}
		#endregion
	}
}
