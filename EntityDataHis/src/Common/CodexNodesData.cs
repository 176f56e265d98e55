/*
 * Builds a DataSet with one empty T_CODEXNODES table of four string columns keyed on NODEID, whose
 * column names callers reach through the public constants.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Collections;

namespace EntityData.His.Common
{
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
	public class CodexNodesData : DataSet
	{
		#region 构造方法
		/// <summary>
		/// Serialization constructor: the table comes back with the serialized data, so the schema
		/// is not built a second time.
		/// </summary>
		private CodexNodesData(SerializationInfo info, StreamingContext context) : base(info,context)
		{}

		public CodexNodesData()
		{
            BuildDataTables();
		}
		#endregion

		#region 数据表建立
		private void BuildDataTables()
		{
			//
			// T_CODEXNODES
			//
			table = new DataTable("T_CODEXNODES");
			
			table.Columns.Add(T_CODEXNODES_NODEID, typeof(string));
			table.Columns.Add(T_CODEXNODES_NODENAME, typeof(string));
			table.Columns.Add(T_CODEXNODES_PARENTNODEID, typeof(string));
			table.Columns.Add(T_CODEXNODES_NODETYPE, typeof(string));
			
			list = new ArrayList();
			col = table.Columns[T_CODEXNODES_NODEID];
			list.Add( col);
			// Only NODEID must be unique; PARENTNODEID has no relation or constraint here, so a
			// parent id that matches no row is accepted.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			
			this.Tables.Add(table);
			
		}
		#endregion

		#region 局部变量声明
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

        #region // 数据列名定义
        /// <summary>
        /// These constants are the column names passed to Columns.Add above, so indexing a row by
        /// one of them reaches the matching column.
        /// </summary>
        public const string T_CODEXNODES_NODEID = "NODEID";
		public const string T_CODEXNODES_NODENAME = "NODENAME";
		public const string T_CODEXNODES_PARENTNODEID = "PARENTNODEID";
		public const string T_CODEXNODES_NODETYPE = "NODETYPE";
        #endregion

    }
}
