/*
 * Defines a DataSet with one table, T_OFFICECOUNT_STORAGE, of five columns keyed jointly on
 * OFFICEID and LEECHDOMNO. The public constructor builds the schema, and the private serialization
 * constructor lets DataSet restore it from a stream. The constants give callers the column names.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
    /// <summary>
	/// OfficeCountStorageData 的摘要描述。
	/// </summary>
    [DesignerCategory("Code")]
    [Serializable()]
    public class OfficeCountStorageData : DataSet
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public OfficeCountStorageData()
            : base()
        {
            BuildDataTables();
        }
        #endregion
        #region 属性

        public const string T_OFFICECOUNT_STORAGE_OFFICEID = "OFFICEID";
        public const string T_OFFICECOUNT_STORAGE_AMOUNT = "AMOUNT";
        public const string T_OFFICECOUNT_STORAGE_BANSELL = "BANSELL";
        public const string T_OFFICECOUNT_STORAGE_PUTPLACE = "PUTPLACE";
        public const string T_OFFICECOUNT_STORAGE_LEECHDOMNO = "LEECHDOMNO";

        /// <summary>
        /// These are scratch fields used only while BuildDataTables runs. col is reassigned per key
        /// column, and list collects the key columns in order.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        #region 构造函数
        /// <summary>
        /// Runs on deserialization. The base constructor restores the table, so BuildDataTables is
        /// not called again here.
        /// </summary>
        private OfficeCountStorageData(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{
		}
        #endregion

        /// <summary>
        /// 初始化数据集
        /// </summary>
        private void BuildDataTables()
        {
            this.table = new DataTable("T_OFFICECOUNT_STORAGE");
            this.table.Columns.Add(T_OFFICECOUNT_STORAGE_OFFICEID, typeof(String));
            // AMOUNT is the only non-string column and holds a decimal.
            this.table.Columns.Add(T_OFFICECOUNT_STORAGE_AMOUNT, typeof(decimal));
            this.table.Columns.Add(T_OFFICECOUNT_STORAGE_BANSELL, typeof(String));
            this.table.Columns.Add(T_OFFICECOUNT_STORAGE_PUTPLACE, typeof(String));
            this.table.Columns.Add(T_OFFICECOUNT_STORAGE_LEECHDOMNO, typeof(String));
            
            // The key order is OFFICEID then LEECHDOMNO, which is the order Rows.Find expects its
            // object[] values in.
            this.list = new ArrayList();
            this.col = table.Columns[T_OFFICECOUNT_STORAGE_OFFICEID];
            this.list.Add(this.col);
            this.col = table.Columns[T_OFFICECOUNT_STORAGE_LEECHDOMNO];
            this.list.Add(this.col);
            // Rows ("A","X") and ("A","Y") may coexist, but a second ("A","X") throws
            // ConstraintException, and neither key column may hold null.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));


            this.Tables.Add(this.table);
        }
        #endregion
    }
}
