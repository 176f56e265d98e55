// 此文件由代码自动生成。
// 不要编辑!!

using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using SystemFramework;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// UploadFailureRecordsData  的摘要说明。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class UploadFailureRecordsData :DataSet{

		// 字段名
        public const String I_UPLOADFAILURERECORDS_DETAILID = "DETAILID";
        public const String I_UPLOADFAILURERECORDS_OPERATEDATE = "OPERATEDATE";

        #region 构造函数

        /// <summary>
        /// Deserialization path: the base constructor restores the schema and rows, so
        /// BuildDataTables is not called again.
        /// </summary>
        private UploadFailureRecordsData( SerializationInfo info, StreamingContext context) : base(info, context){}

        public UploadFailureRecordsData()
		{
			BuildDataTables();
		}
        #endregion

        #region 生成数据表

        private void BuildDataTables()
		{
			table = new DataTable("I_UPLOADFAILURERECORDS");
			table.Columns.Add(I_UPLOADFAILURERECORDS_DETAILID, typeof(string));
			// OPERATEDATE is typed DateTime, so a string that cannot be parsed as a date throws
			// when assigned.
			table.Columns.Add(I_UPLOADFAILURERECORDS_OPERATEDATE,
				typeof(DateTime));

			list = new ArrayList();
			// DETAILID is the key, so each detail id can appear in the table at most once and
			// cannot be DBNull.
			col = table.Columns[I_UPLOADFAILURERECORDS_DETAILID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			Tables.Add(table);
		}

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
        #endregion
    }
}
