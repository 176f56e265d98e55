/*
 * Builds a DataSet whose single table, E_CHECKREQUISITIONREPORT, holds twenty-nine columns: twenty
 * strings, six integers and three DateTime values. Rows are keyed by the pair DETAILACCOUNTID and
 * BILLID, so one DETAILACCOUNTID may appear with several BILLID values, but no pair may repeat.
 * The public constructor builds the table once. The serialization constructor restores it from the
 * stream and leaves the scratch fields unset. The string constants give the column names used to
 * read and write rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace EntityData.His.Common {
	/// <summary>
	/// Note:检查报告信息
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
    public class ECheckRequisitionReportData : System.Data.DataSet 
	{
		#region 表字段属性
        public const string E_CHECKREQUISITIONREPORT_BILLID = "BILLID";

        public const string E_CHECKREQUISITIONREPORT_CHECKTYPE = "CHECKTYPE";

        public const string E_CHECKREQUISITIONREPORT_FROMTYPE = "FROMTYPE";

        public const string E_CHECKREQUISITIONREPORT_SUMMARYITEMID = "SUMMARYITEMID";

        public const string E_CHECKREQUISITIONREPORT_INHOSID = "INHOSID";

        public const string E_CHECKREQUISITIONREPORT_CURRENTINHOSMARK = "CURRENTINHOSMARK";

        public const string E_CHECKREQUISITIONREPORT_SUMMARY = "SUMMARY";

        public const string E_CHECKREQUISITIONREPORT_AMOUNT = "AMOUNT";

        public const string E_CHECKREQUISITIONREPORT_EXECOFFICEID = "EXECOFFICEID";

        public const string E_CHECKREQUISITIONREPORT_DIAGNOSEID = "DIAGNOSEID";

        public const string E_CHECKREQUISITIONREPORT_REQUISITIONDOCTORID = "REQUISITIONDOCTORID";

        public const string E_CHECKREQUISITIONREPORT_REQUISITIONTIME = "REQUISITIONTIME";

        public const string E_CHECKREQUISITIONREPORT_DETAILACCOUNTID = "DETAILACCOUNTID";

        public const string E_CHECKREQUISITIONREPORT_CHECKFLAG = "CHECKFLAG";

        public const string E_CHECKREQUISITIONREPORT_CHECKITEMID = "CHECKITEMID";

        public const string E_CHECKREQUISITIONREPORT_CHECKITEM = "CHECKITEM";

        public const string E_CHECKREQUISITIONREPORT_CHECKITEMNAME = "CHECKITEMNAME";

        public const string E_CHECKREQUISITIONREPORT_FILEPATH = "FILEPATH";

        public const string E_CHECKREQUISITIONREPORT_REPORTDOCTORID = "REPORTDOCTORID";

        public const string E_CHECKREQUISITIONREPORT_REPORTTIME = "REPORTTIME";

        public const string E_CHECKREQUISITIONREPORT_CHARGEFLAG = "CHARGEFLAG";

        public const string E_CHECKREQUISITIONREPORT_RESULTONE = "RESULTONE";

        public const string E_CHECKREQUISITIONREPORT_RESULTTWO = "RESULTTWO";

        public const string E_CHECKREQUISITIONREPORT_MEDORDPARENTNO = "MEDORDPARENTNO";

        public const string E_CHECKREQUISITIONREPORT_MEDORDCHILDNO = "MEDORDCHILDNO";

        /// <summary>
        /// 涂片镜检结果
        /// </summary>
        public const string E_CHECKREQUISITIONREPORT_CHECKONE = "CHECKONE";

        /// <summary>
        /// 薄层细胞学检查结果
        /// </summary>
        public const string E_CHECKREQUISITIONREPORT_CHECKTWO = "CHECKTWO";

        /// <summary>
        /// 医嘱时间
        /// </summary>
        public const string E_CHECKREQUISITIONREPORT_MEDORDDATE = "MEDORDDATE";

        /// <summary>
        /// 文件名
        /// </summary>
        public const string E_CHECKREQUISITIONREPORT_FILENAME = "FILENAME";
        #endregion 

        /// <summary>
        /// These scratch fields hold the table, the current column and the key list only while
        /// BuildDataTables runs.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
		
		#region 构造和重构方法
        /// <summary>
        /// The base class rebuilds the tables, columns and key from the serialized data, so
        /// BuildDataTables must not run here or the table would be added twice.
        /// </summary>
        private ECheckRequisitionReportData(System.Runtime.Serialization.SerializationInfo info ,System.Runtime.Serialization.StreamingContext context) : base (info ,context)
		{
		}
        public ECheckRequisitionReportData()
        {
            this.BuildDataTables();
        }
		
		/// <summary>
		/// 构建表
		/// </summary>
		private void BuildDataTables()
		{
            table = new DataTable("E_CHECKREQUISITIONREPORT");

			// The order in which columns are added fixes each column's position in a row's
			// ItemArray and in the value arrays passed to Rows.Add or LoadDataRow. Inserting a
			// column in the middle shifts every later position.
			table.Columns.Add(E_CHECKREQUISITIONREPORT_BILLID, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_CHECKTYPE, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_FROMTYPE, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_SUMMARYITEMID, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_INHOSID, typeof(string));
			// CURRENTINHOSMARK, AMOUNT, CHECKFLAG, CHARGEFLAG, MEDORDPARENTNO and MEDORDCHILDNO
			// are int, so text that does not convert to Int32 makes the assignment throw.
			table.Columns.Add(E_CHECKREQUISITIONREPORT_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_SUMMARY, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_AMOUNT, typeof(int));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_EXECOFFICEID, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_DIAGNOSEID, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_REQUISITIONDOCTORID, typeof(string));
			// REQUISITIONTIME, REPORTTIME and MEDORDDATE are DateTime and allow DBNull. Test a row
			// for DBNull before casting its value to DateTime, or the cast throws.
			table.Columns.Add(E_CHECKREQUISITIONREPORT_REQUISITIONTIME, typeof(DateTime));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_CHECKFLAG, typeof(int));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_CHECKITEMID, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_CHECKITEM, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_CHECKITEMNAME, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_FILEPATH, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_REPORTDOCTORID, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_REPORTTIME, typeof(DateTime));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_CHARGEFLAG, typeof(int));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_RESULTONE, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_RESULTTWO, typeof(string));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_MEDORDPARENTNO, typeof(int));
			table.Columns.Add(E_CHECKREQUISITIONREPORT_MEDORDCHILDNO, typeof(int));
            table.Columns.Add(E_CHECKREQUISITIONREPORT_CHECKONE, typeof(string));
            table.Columns.Add(E_CHECKREQUISITIONREPORT_CHECKTWO, typeof(string));
            table.Columns.Add(E_CHECKREQUISITIONREPORT_MEDORDDATE, typeof(DateTime));
            table.Columns.Add(E_CHECKREQUISITIONREPORT_FILENAME, typeof(string));

            list = new ArrayList();
            // DETAILACCOUNTID goes first, so Rows.Find expects new object[] { detailAccountId,
            // billId }. Swapping the two values searches for a different pair.
            col = table.Columns[E_CHECKREQUISITIONREPORT_DETAILACCOUNTID];
            list.Add(col);
            // 读取pdf文件需要文件唯一标识
            col = table.Columns[E_CHECKREQUISITIONREPORT_BILLID];
            list.Add(col);
            // Setting the key makes both columns reject null and adds a uniqueness constraint. A
            // second row with the same DETAILACCOUNTID and BILLID throws a ConstraintException.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            // The table joins the DataSet only after its key is set, and can be reached as
            // Tables["E_CHECKREQUISITIONREPORT"].
            Tables.Add(table);
		}
		
		#endregion

	}
}
