/*
 * Describes the F_SCHECUL_MAX table, which holds one integer MAX for each combination of office,
 * doctor, schedule type and date. The constructor adds five columns and a four-column composite
 * key. The serialization constructor relies on the DataSet base to restore the table.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;
namespace EntityData.His.Disjoin
{
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ScheculMaxData : DataSet
	{
		/// <summary>
		/// 日期
		/// </summary>
		public const string F_SCHECUL_MAX_DATE = "DATE";

		/// <summary>
		/// 医生
		/// </summary>
		public const string F_SCHECUL_MAX_DOCTORID = "DOCTORID";

		/// <summary>
		/// 最大预约数
		/// </summary>
		public const string F_SCHECUL_MAX_MAX = "MAX";

		/// <summary>
		/// 科室
		/// </summary>
		public const string F_SCHECUL_MAX_OFFICEID = "OFFICEID";

		/// <summary>
		/// 排班类别  0：普通门诊 1：特殊门诊 2：急诊
		/// </summary>
		public const string F_SCHECUL_MAX_SCHEDULTYPE = "SCHEDULTYPE";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private ScheculMaxData(SerializationInfo info,StreamingContext context):base(info,context)
		{

		}
		public ScheculMaxData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{
			table = new DataTable("F_SCHECUL_MAX");
			table.Columns.Add(F_SCHECUL_MAX_DATE,typeof(DateTime));
			table.Columns.Add(F_SCHECUL_MAX_DOCTORID,typeof(string));
			table.Columns.Add(F_SCHECUL_MAX_MAX,typeof(int));
			table.Columns.Add(F_SCHECUL_MAX_OFFICEID,typeof(string));
			table.Columns.Add(F_SCHECUL_MAX_SCHEDULTYPE,typeof(string));

			// The key order here is OFFICEID, DOCTORID, SCHEDULTYPE, DATE, which differs from the
			// column order. Rows.Find must be given its values in key order, as Find(new object[]
			// { office, doctor, type, date }).
			list = new ArrayList();
			col = table.Columns[F_SCHECUL_MAX_OFFICEID];
			list.Add(col);
			col = table.Columns[F_SCHECUL_MAX_DOCTORID];
			list.Add(col);
			col = table.Columns[F_SCHECUL_MAX_SCHEDULTYPE];
			list.Add(col);
			// DATE holds a full DateTime, so two rows with the same office, doctor and type are
			// distinct keys if their dates differ only in time of day.
			col = table.Columns[F_SCHECUL_MAX_DATE];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			this.Tables.Add(table);
		}
	}
}
