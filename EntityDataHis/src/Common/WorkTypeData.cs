// 此文件由代码自动生成。
// 不要编辑!!

using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using SystemFramework;

namespace EntityData.His.Common
{
	/// <summary>
	/// WorkTypeData  的摘要说明。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class WorkTypeData :DataSet{

		// 字段名
		public const String T_WORKTYPE_WORKTYPE = "WORKTYPE";
		/// <summary>
		/// STARTTIME and ENDTIME are plain string columns, so the DataTable neither parses these
		/// values as times nor compares them as times.
		/// </summary>
		public const String T_WORKTYPE_STARTTIME = "STARTTIME";
		public const String T_WORKTYPE_ENDTIME = "ENDTIME";
		public const String T_WORKTYPE_TYPEID = "TYPEID";

        #region 构造函数

        /// <summary>
        /// Deserialization constructor: the base DataSet constructor restores the tables from the
        /// serialized stream, so BuildDataTables is not called here and the table is not built a
        /// second time.
        /// </summary>
        private WorkTypeData( SerializationInfo info, StreamingContext context) : base(info, context){}

        public WorkTypeData()
		{
			BuildDataTables();
		}
        #endregion

        #region 生成数据表

        private void BuildDataTables()
		{
			table = new DataTable("T_WORKTYPE");
			table.Columns.Add(T_WORKTYPE_WORKTYPE, typeof(string));
			table.Columns.Add(T_WORKTYPE_STARTTIME, typeof(string));
			table.Columns.Add(T_WORKTYPE_ENDTIME,
				typeof(string));
			table.Columns.Add(T_WORKTYPE_TYPEID,
				typeof(string));

			list = new ArrayList();
			// TYPEID is the only key column: adding a second row with the same TYPEID throws
			// ConstraintException, and the column no longer accepts DBNull.
			col = table.Columns[T_WORKTYPE_TYPEID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			// Tables["T_WORKTYPE"] only resolves after this line runs.
			Tables.Add(table);
		}

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
        #endregion
    }
}
