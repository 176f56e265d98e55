/*
 * Defines the H_INHOS_ROLLFEE table as a DataSet with one table of ten columns. These cover the
 * stay, charge item, unit, price, department, bed, a settlement cut-off time and a selection flag.
 * The primary key combines the stay, charge item and bed. The public constructor builds the schema
 * and registers the table. The serialization constructor leaves reconstruction to the DataSet
 * base, so the private fields are assigned only on the first path.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;
namespace EntityData.His.Inpatient
{
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class InHosRollFeeData : DataSet
	{
		/// <summary>
		/// 住院ID 者号+次数
		/// </summary>
		public const string H_INHOS_ROLLFEE_INHOSID = "INHOSID";

		/// <summary>
		/// 当前住院标志
		/// </summary>
		public const string H_INHOS_ROLLFEE_CURRENTINHOSMARK = "CURRENTINHOSMARK";

		/// <summary>
		/// 收费项目序号
		/// </summary>
		public const string H_INHOS_ROLLFEE_CHARGEITEMID = "CHARGEITEMID";

		/// <summary>
		/// 收费项目
		/// </summary>
		public const string H_INHOS_ROLLFEE_CHARGEITEM = "CHARGEITEM";

		/// <summary>
		/// 计量单位
		/// </summary>
		public const string H_INHOS_ROLLFEE_UNIT = "UNIT";

		/// <summary>
		/// 价格
		/// </summary>
		public const string H_INHOS_ROLLFEE_PRICE = "PRICE";

		/// <summary>
		/// 部门
		/// </summary>
		public const string H_INHOS_ROLLFEE_OFFICEID = "OFFICEID";

		/// <summary>
		/// 床号
		/// </summary>
		public const string H_INHOS_ROLLFEE_BEDID = "BEDID";

        /// <summary>
        /// 结算截至时间
        /// </summary>
        public const string H_INHOS_ROLLFEE_COUNTPRICEENDDATE = "COUNTPRICEENDDATE";

        /// <summary>
        /// 是否勾选
        /// </summary>
        public const string H_INHOS_ROLLFEE_SELITEM = "SELITEM";
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private InHosRollFeeData(SerializationInfo info,StreamingContext context):base(info,context)
		{

		}
		public InHosRollFeeData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{
			table = new DataTable("H_INHOS_ROLLFEE");
			table.Columns.Add(H_INHOS_ROLLFEE_INHOSID,typeof(string));
			// CURRENTINHOSMARK is a decimal column and is not part of the key. Two rows that
			// differ only in this mark but share INHOSID, CHARGEITEMID and BEDID still collide.
			table.Columns.Add(H_INHOS_ROLLFEE_CURRENTINHOSMARK,typeof(decimal));
			table.Columns.Add(H_INHOS_ROLLFEE_CHARGEITEMID,typeof(string));
			table.Columns.Add(H_INHOS_ROLLFEE_CHARGEITEM,typeof(string));
			table.Columns.Add(H_INHOS_ROLLFEE_UNIT,typeof(string));
			table.Columns.Add(H_INHOS_ROLLFEE_PRICE,typeof(decimal));
			table.Columns.Add(H_INHOS_ROLLFEE_OFFICEID,typeof(string));
			table.Columns.Add(H_INHOS_ROLLFEE_BEDID,typeof(string));
            table.Columns.Add(H_INHOS_ROLLFEE_COUNTPRICEENDDATE, typeof(DateTime));
            // SELITEM is a bool, but like every non-key column it allows DBNull, so a new row
            // reads as neither true nor false until it is set.
            table.Columns.Add(H_INHOS_ROLLFEE_SELITEM, typeof(bool));
            // The key uses three string columns in the order INHOSID, CHARGEITEMID, BEDID. For
            // example, the same charge item on two different beds in one stay gives two distinct
            // rows. Rows.Find needs its values in this order.
            list = new ArrayList();
			col = table.Columns[H_INHOS_ROLLFEE_INHOSID];
			list.Add(col);
			col = table.Columns[H_INHOS_ROLLFEE_CHARGEITEMID];
			list.Add(col);
			col = table.Columns[H_INHOS_ROLLFEE_BEDID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);
		}
	}
}
