/*
 * Defines a DataSet with one table, C_LONGDOCADVICECONPRT, in which every column except INHOSID is
 * an int. Rows are identified by a five-column composite key built in BuildDataTables.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// C_LONGDOCADVICECONPRT
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class LongDocAdviceConPrtData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		public const string C_LONGDOCADVICECONPRT_CHILDNO = "CHILDNO";
		public const string C_LONGDOCADVICECONPRT_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string C_LONGDOCADVICECONPRT_INHOSID = "INHOSID";
		public const string C_LONGDOCADVICECONPRT_ISSTOP = "ISSTOP";
		public const string C_LONGDOCADVICECONPRT_PAGENO = "PAGENO";
		public const string C_LONGDOCADVICECONPRT_PARENTNO = "PARENTNO";
		public const string C_LONGDOCADVICECONPRT_ROWNO = "ROWNO";
		public const string C_LONGDOCADVICECONPRT_ISEXEC = "ISEXEC";

		/// <summary>
		/// 医嘱内容打印表
		/// </summary>
		public LongDocAdviceConPrtData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("C_LONGDOCADVICECONPRT");
			table.Columns.Add(C_LONGDOCADVICECONPRT_CHILDNO, typeof(int));
			table.Columns.Add(C_LONGDOCADVICECONPRT_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(C_LONGDOCADVICECONPRT_INHOSID, typeof(string));
			table.Columns.Add(C_LONGDOCADVICECONPRT_ISSTOP, typeof(int));
			table.Columns.Add(C_LONGDOCADVICECONPRT_PAGENO, typeof(int));
			table.Columns.Add(C_LONGDOCADVICECONPRT_PARENTNO, typeof(int));
			table.Columns.Add(C_LONGDOCADVICECONPRT_ROWNO, typeof(int));
			table.Columns.Add(C_LONGDOCADVICECONPRT_ISEXEC, typeof(int));
			list = new ArrayList();
			// Key columns are added in the order INHOSID, CURRENTINHOSMARK, PARENTNO, CHILDNO,
			// ROWNO. That is the order Rows.Find expects its values in, not the column declaration
			// order.
			col = table.Columns[C_LONGDOCADVICECONPRT_INHOSID];
			list.Add(col);
			col = table.Columns[C_LONGDOCADVICECONPRT_CURRENTINHOSMARK];
			list.Add(col);
			col = table.Columns[C_LONGDOCADVICECONPRT_PARENTNO];
			list.Add(col);
			col = table.Columns[C_LONGDOCADVICECONPRT_CHILDNO];
			list.Add(col);
			col = table.Columns[C_LONGDOCADVICECONPRT_ROWNO];
			list.Add(col);
			// Only the full five-value combination must be unique. Rows ("A", 1, 3, 0, 1) and
			// ("A", 1, 3, 0, 2) can coexist because ROWNO differs, while PAGENO, ISSTOP and ISEXEC
			// play no part in uniqueness and may repeat.
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		/// <summary>
		/// Serialization constructor; the key and columns come from the serialized schema, not from
		/// BuildDataTables.
		/// </summary>
		private LongDocAdviceConPrtData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
