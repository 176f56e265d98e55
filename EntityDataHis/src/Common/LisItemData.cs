/*
 * Builds a DataSet with one empty T_LIS_ITEM table of six string columns keyed on ITEMID, with the
 * column names exposed as public constants.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections;

namespace EntityData.His.Common
{
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
	public class LisItemData : DataSet
	{
		#region 构造方法
		/// <summary>
		/// Serialization constructor: the base class rebuilds the tables from the serialized data,
		/// so the schema is not created again.
		/// </summary>
		private LisItemData(SerializationInfo info, StreamingContext context) : base(info,context)
		{}

		public LisItemData()
		{
            BuildDataTables();
		}
		#endregion

		#region 数据表建立
		private void BuildDataTables()
		{
			//
			// LIS_ITEM
			//
			table = new DataTable("T_LIS_ITEM");
			
			table.Columns.Add(T_LIS_ITEM_ITEMID, typeof(string));
			table.Columns.Add(T_LIS_ITEM_CODENO, typeof(string));
			table.Columns.Add(T_LIS_ITEM_SPELLNO, typeof(string));
			table.Columns.Add(T_LIS_ITEM_CUSTOMNO, typeof(string));
			table.Columns.Add(T_LIS_ITEM_STROKENO, typeof(string));
			table.Columns.Add(T_LIS_ITEM_LISNAME, typeof(string));
			
			list = new ArrayList();
			col = table.Columns[T_LIS_ITEM_ITEMID];
			list.Add( col);
			// ITEMID alone is the key, so two rows may share a LISNAME or CODENO, but a repeated
			// ITEMID raises a ConstraintException.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			
			this.Tables.Add(table);
			
		}
		#endregion

		#region 局部变量声明
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

        #region 数据列名定义
        public const string T_LIS_ITEM_ITEMID = "ITEMID";
		public const string T_LIS_ITEM_CODENO = "CODENO";
		public const string T_LIS_ITEM_SPELLNO = "SPELLNO";
		public const string T_LIS_ITEM_CUSTOMNO = "CUSTOMNO";
		public const string T_LIS_ITEM_STROKENO = "STROKENO";
		public const string T_LIS_ITEM_LISNAME = "LISNAME";
        #endregion

    }
}
