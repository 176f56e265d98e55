/*
 * Defines a typed DataSet for T_CODEX_NODENO, a two-column table pairing a string NODEID with its
 * current maximum number as an Int32. The public constructor calls BuildDataTables to add both
 * columns and key the table on NODEID. The private constructor is used when the set is
 * deserialized.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// 转科最大号，格式：科室ID，子序
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class CodexNodeNOData : System.Data.DataSet
	{
		/// <summary>
		/// 结点ID
		/// </summary>
		public const string T_CODEX_NODENO_NODEID = "NODEID";
		/// <summary>
		/// 当前最大号
		/// </summary>
		public const string T_CODEX_NODENO_NODEMAXNO = "NODEMAXNO";
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private System.Collections.ArrayList list;

		private CodexNodeNOData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		/// <summary>
		/// Construtor
		/// </summary>
		public CodexNodeNOData()
		{
			BuildDataTables();
		}
		
		/// <summary>
		///  创建表、列
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("T_CODEX_NODENO");
			table.Columns.Add(T_CODEX_NODENO_NODEID, typeof(System.String));
			table.Columns.Add(T_CODEX_NODENO_NODEMAXNO, typeof(System.Int32));
			list = new ArrayList();
			col = table.Columns[T_CODEX_NODENO_NODEID];
			list.Add(col);
			// With NODEID as the key, each node has at most one row, so Rows.Find("X") returns at
			// most one NODEMAXNO.
			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}

	}
}
