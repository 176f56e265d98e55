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
	/// I_DETAIL_RELATIONSINHOSData  的摘要说明。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class I_DETAIL_RELATIONSINHOSData :DataSet{

		// 字段名
        public const String I_DETAIL_RELATIONSINHOS_OPTYPE = "OPTYPE";
        public const String I_DETAIL_RELATIONSINHOS_REDETAIL_ID = "REDETAIL_ID";
        public const String I_DETAIL_RELATIONSINHOS_DETAILACCOUNTID = "DETAILACCOUNTID";
        public const String I_DETAIL_RELATIONSINHOS_LEECHDOMNO = "LEECHDOMNO";
        public const String I_DETAIL_RELATIONSINHOS_OPERATORDATE = "OPERATORDATE";
        public const String I_DETAIL_RELATIONSINHOS_INHOSID = "INHOSID";
        public const String I_DETAIL_RELATIONSINHOS_INHOSTIMES = "INHOSTIMES";
        public const String I_DETAIL_RELATIONSINHOS_MRMO_0 = "MRMO_0";
        public const String I_DETAIL_RELATIONSINHOS_DIAGNOSEID = "DIAGNOSEID";

        #region 构造函数

        /// <summary>
        /// Used when the DataSet is deserialized; the base constructor restores the table and its
        /// rows, so BuildDataTables is skipped.
        /// </summary>
        private I_DETAIL_RELATIONSINHOSData( SerializationInfo info, StreamingContext context) : base(info, context){}

        public I_DETAIL_RELATIONSINHOSData()
		{
			BuildDataTables();
		}
        #endregion

        #region 生成数据表

        private void BuildDataTables()
		{
			table = new DataTable("I_DETAIL_RELATIONSINHOS");
			// OPTYPE and INHOSTIMES are int columns and OPERATORDATE is a DateTime column;
			// assigning a value that cannot be converted to the column type throws, whereas every
			// other column here accepts strings.
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_OPTYPE,
				typeof(int));
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_REDETAIL_ID,
				typeof(string));
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_DETAILACCOUNTID,
				typeof(string));
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_LEECHDOMNO,
				typeof(string));
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_OPERATORDATE,
				typeof(DateTime));
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_INHOSID,
				typeof(string));
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_INHOSTIMES,
				typeof(int));
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_MRMO_0,
				typeof(string));
			table.Columns.Add(I_DETAIL_RELATIONSINHOS_DIAGNOSEID,
				typeof(string));

			// REDETAIL_ID alone forms the primary key. A duplicate REDETAIL_ID raises
			// ConstraintException when the row is added, and DBNull is refused in that column.
			// Rows.Find takes a single REDETAIL_ID value.
			list = new ArrayList();
			col = table.Columns[I_DETAIL_RELATIONSINHOS_REDETAIL_ID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			// The DataSet owns this one table, reached as Tables["I_DETAIL_RELATIONSINHOS"].
			Tables.Add(table);
		}

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
        #endregion
    }
}
