/*
 * Builds a DataSet with one table, T_DIPLOMA, of six string columns keyed on DiplomaID alone. The
 * other five columns carry no constraint, so rows may share a CodeNo or SpeelNo value, while
 * DiplomaID must be unique and non-null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace EntityData.His.Common {
	/// <summary>
	/// Note:诊断数据
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
    public class DiplomaData : System.Data.DataSet 
	{
		#region 表字段属性

        public const string T_DIPLOMA_DiplomaID = "DiplomaID";
        public const string T_DIPLOMA_CodeNo = "CodeNo";
        public const string T_DIPLOMA_SpeelNo = "SpeelNo";
        public const string T_DIPLOMA_CustomNo = "CustomNo";
        public const string T_DIPLOMA_StrokeNo = "StrokeNo";
        public const string T_DIPLOMA_Diploma = "Diploma";

		#endregion 

        private DataTable table;
        private DataColumn col;
        private ArrayList list;
		
		#region 构造和重构方法
        /// <summary>
        /// Used for deserialization: the base class restores the table from the stream and leaves
        /// the scratch fields null.
        /// </summary>
        private DiplomaData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
		{
		}
        public DiplomaData()
        {
            this.BuildDataTables();
        }
		
		/// <summary>
		/// 构建表
		/// </summary>
		private void BuildDataTables()
		{
            table = new DataTable("T_DIPLOMA");
			table.Columns.Add(T_DIPLOMA_DiplomaID, typeof(string));
			table.Columns.Add(T_DIPLOMA_CodeNo, typeof(string));
			table.Columns.Add(T_DIPLOMA_SpeelNo, typeof(string));
			table.Columns.Add(T_DIPLOMA_CustomNo, typeof(string));
			table.Columns.Add(T_DIPLOMA_StrokeNo, typeof(string));
			table.Columns.Add(T_DIPLOMA_Diploma, typeof(string));

            // Even a one-column key goes through the ArrayList so that PrimaryKey receives a
            // DataColumn array. Rows.Find can then take a single DiplomaID value.
            list = new ArrayList();
            col = table.Columns[T_DIPLOMA_DiplomaID];
            list.Add(col);

			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            Tables.Add(table);
		}
		
		#endregion

	}
}
