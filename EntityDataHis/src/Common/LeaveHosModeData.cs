/*
 * Builds a DataSet with one empty H_LEAVEHOS_MODE table of six columns keyed on LEAVEMODEID, whose
 * names are exposed as public constants.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections;

namespace EntityData.His.Common
{
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
	public class LeaveHosModeData : DataSet
	{
		#region 构造方法
		/// <summary>
		/// Serialization constructor: the restored data supplies the table, so BuildDataTables does
		/// not run.
		/// </summary>
		private LeaveHosModeData(SerializationInfo info, StreamingContext context) : base(info,context)
		{}

		public LeaveHosModeData()
		{
            BuildDataTables();
		}
		#endregion

		#region 数据表建立
		private void BuildDataTables()
		{
			//
			// H_LEAVEHOS_MODE
			//
			table = new DataTable("H_LEAVEHOS_MODE");
			
			// LEAVEMODEID, the key, is decimal while the other five columns are strings, so key
			// values are stored and looked up as decimals.
			table.Columns.Add(H_LEAVEHOS_MODE_LEAVEMODEID, typeof(decimal));
			table.Columns.Add(H_LEAVEHOS_MODE_CODENO, typeof(string));
			table.Columns.Add(H_LEAVEHOS_MODE_SPELLNO, typeof(string));
			table.Columns.Add(H_LEAVEHOS_MODE_CUSTOMNO, typeof(string));
			table.Columns.Add(H_LEAVEHOS_MODE_STROKENO, typeof(string));
			table.Columns.Add(H_LEAVEHOS_MODE_LEAVEMODE, typeof(string));
			
			list = new ArrayList();
			col = table.Columns[H_LEAVEHOS_MODE_LEAVEMODEID];
			list.Add( col);
			// A single-column key, so adding a row with a LEAVEMODEID already present raises a
			// ConstraintException.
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
		public const string H_LEAVEHOS_MODE_LEAVEMODEID = "LEAVEMODEID";
		public const string H_LEAVEHOS_MODE_CODENO = "CODENO";
		public const string H_LEAVEHOS_MODE_SPELLNO = "SPELLNO";
		public const string H_LEAVEHOS_MODE_CUSTOMNO = "CUSTOMNO";
		public const string H_LEAVEHOS_MODE_STROKENO = "STROKENO";
		public const string H_LEAVEHOS_MODE_LEAVEMODE = "LEAVEMODE";
        #endregion
    }
}
