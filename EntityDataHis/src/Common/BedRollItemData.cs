/*
 * Builds a DataSet that holds one empty H_BED_ROLLITEM table of ten columns, keyed jointly on
 * office, bed and charge item, for callers to fill and read through the public column-name
 * constants.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections;

namespace EntityData.His.Common
{
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
	public class BedRollItemData : DataSet
	{
		#region 构造方法
		/// <summary>
		/// Used when a serialized instance is read back: the base constructor restores the tables
		/// from the serialized data, so BuildDataTables is not called here.
		/// </summary>
		private BedRollItemData(SerializationInfo info, StreamingContext context) : base(info,context)
		{}

		public BedRollItemData()
		{
            BuildDataTables();
		}
		#endregion

		#region 数据表建立
		private void BuildDataTables()
		{
			//
			// H_BED_ROLLITEM
			//
			table = new DataTable("H_BED_ROLLITEM");
			
			table.Columns.Add(H_BED_ROLLITEM_OFFICEID, typeof(string));
			table.Columns.Add(H_BED_ROLLITEM_BEDID, typeof(string));
			table.Columns.Add(H_BED_ROLLITEM_CHARGEITEMID, typeof(string));
			table.Columns.Add(T_OFFICE_OFFICE, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_CHARGEITEM, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_UNITPRICE, typeof(string));
			table.Columns.Add(D_SUMMARY_INFO_UNIT, typeof(string));
			// SELITEM is bool and PRICE and NEWPRICE are decimal, while UNITPRICE is held as text,
			// so arithmetic on it needs a conversion first.
			table.Columns.Add(D_SUMMARY_INFO_SELITEM, typeof(bool));
			table.Columns.Add(D_SUMMARY_INFO_PRICE, typeof(decimal));
			table.Columns.Add(D_SUMMARY_INFO_NEWPRICE, typeof(decimal));
			
			list = new ArrayList();
			col = table.Columns[H_BED_ROLLITEM_OFFICEID];
			list.Add( col);
			col = table.Columns[H_BED_ROLLITEM_BEDID];
			list.Add( col);
			col = table.Columns[H_BED_ROLLITEM_CHARGEITEMID];
			list.Add( col);
			// With this three-column key, adding a second row with the same office, bed and charge
			// item raises a ConstraintException, and Rows.Find expects the three values in this
			// order.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			
			this.Tables.Add(table);
			
		}
		#endregion

		#region 局部变量声明
		/// <summary>
		/// These scratch references are used only while BuildDataTables runs; afterwards they still
		/// point at the last table, column and list built.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region 数据列名定义
		/// <summary>
		/// Whatever their prefixes, all ten constants name columns of the one table built above.
		/// </summary>
		public const string H_BED_ROLLITEM_OFFICEID = "OFFICEID";
		public const string H_BED_ROLLITEM_BEDID = "BEDID";
		public const string H_BED_ROLLITEM_CHARGEITEMID = "CHARGEITEMID";
		public const string T_OFFICE_OFFICE = "OFFICE";
		public const string D_SUMMARY_INFO_CHARGEITEM = "CHARGEITEM";
		public const string D_SUMMARY_INFO_UNITPRICE = "UNITPRICE";
		public const string D_SUMMARY_INFO_UNIT = "UNIT";
		public const string D_SUMMARY_INFO_SELITEM = "SELITEM";
		public const string D_SUMMARY_INFO_PRICE = "PRICE";
		public const string D_SUMMARY_INFO_NEWPRICE = "NEWPRICE";
		#endregion
	}
}
