/*
 * Builds a DataSet with one empty T_DECOCT table of six string columns keyed on DECOCTID, with the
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
	public class DecoctData : DataSet
	{
		#region 构造方法
		/// <summary>
		/// Serialization constructor: the base class restores the tables from the stream, so
		/// BuildDataTables is skipped.
		/// </summary>
		private DecoctData(SerializationInfo info, StreamingContext context) : base(info,context)
		{}

		public DecoctData()
		{
            BuildDataTables();
		}
		#endregion

		#region 数据表建立
		private void BuildDataTables()
		{
			//
			// T_DECOCT
			//
			table = new DataTable("T_DECOCT");
			
			table.Columns.Add(T_DECOCT_CODENO, typeof(string));
			table.Columns.Add(T_DECOCT_CUSTOMNO, typeof(string));
			table.Columns.Add(T_DECOCT_DECOCT, typeof(string));
			table.Columns.Add(T_DECOCT_DECOCTID, typeof(string));
			table.Columns.Add(T_DECOCT_SPELLNO, typeof(string));
			table.Columns.Add(T_DECOCT_STROKENO, typeof(string));
			
			list = new ArrayList();
			// The key is DECOCTID, the fourth column added rather than the first; CODENO and the
			// other code columns have no uniqueness rule and may repeat across rows.
			col = table.Columns[T_DECOCT_DECOCTID];
			list.Add( col);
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
        public const string T_DECOCT_CODENO = "CODENO";
		public const string T_DECOCT_CUSTOMNO = "CUSTOMNO";
		public const string T_DECOCT_DECOCT = "DECOCT";
		public const string T_DECOCT_DECOCTID = "DECOCTID";
		public const string T_DECOCT_SPELLNO = "SPELLNO";
		public const string T_DECOCT_STROKENO = "STROKENO";
        #endregion

    }
}
