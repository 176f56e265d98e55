/*
 * Builds the schema for per-period storage figures as a DataSet subclass with one table named
 * T_STORAGEMIDST. The public constructor calls BuildDataTables, which adds twenty typed columns
 * named by the public constants. It keys the table on four columns at once: OFFICEID, LEECHDOMNO,
 * BATCHSERIAL and PERIOD. The private serialization constructor defers to the base DataSet and
 * does not rebuild the table.
 */
namespace EntityData.His.Storeroom {
    using System;
    
    
    /// <summary>
    ///表示强类型化数据集。
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class StorageMidstData : global::System.Data.DataSet {
        #region 常量定义
        /// <summary>
        /// Each constant is the exact column name that BuildDataTables uses, so callers should
        /// index rows through these constants rather than retyping names. DOWMAMOUNT must be
        /// matched exactly as spelled.
        /// </summary>
        public const string T_STORAGEMIDST_ENDTIME = "ENDTIME";
        public const string T_STORAGEMIDST_OFFICEID = "OFFICEID";
        public const string T_STORAGEMIDST_LEECHDOMNO = "LEECHDOMNO";
        public const string T_STORAGEMIDST_BATCHSERIAL = "BATCHSERIAL";
        public const string T_STORAGEMIDST_BATCHNO = "BATCHNO";
        public const string T_STORAGEMIDST_BUYPRICE = "BUYPRICE";
        public const string T_STORAGEMIDST_WHOLESALEPRICE = "WHOLESALEPRICE";
        public const string T_STORAGEMIDST_RETAILPRICE = "RETAILPRICE";
        public const string T_STORAGEMIDST_UPAMOUNT = "UPAMOUNT";
        public const string T_STORAGEMIDST_INAMOUNT = "INAMOUNT";
        public const string T_STORAGEMIDST_OUTAMOUNT = "OUTAMOUNT";
        public const string T_STORAGEMIDST_DISCARDAMOUNT = "DISCARDAMOUNT";
        public const string T_STORAGEMIDST_WITHDRAWINAMOUNT = "WITHDRAWINAMOUNT";
        public const string T_STORAGEMIDST_WITHDRAWOUTAMOUNT = "WITHDRAWOUTAMOUNT";
        public const string T_STORAGEMIDST_MOVEINAMOUNT = "MOVEINAMOUNT";
        public const string T_STORAGEMIDST_MOVEOUTAMOUNT = "MOVEOUTAMOUNT";
        public const string T_STORAGEMIDST_ADJUSTAMOUNT = "ADJUSTAMOUNT";
        public const string T_STORAGEMIDST_DOWMAMOUNT = "DOWMAMOUNT";
        /// <summary>
        /// PERIOD is the fourth key column and holds text, so periods are matched by exact string.
        /// </summary>
        public const string T_STORAGEMIDST_PERIOD = "PERIOD";
        public const string T_STORAGEMIDST_UPTIME = "UPTIME";
        #endregion
        /// <summary>
        ///StorageMidstData反序列化
        ///</summary>
        private StorageMidstData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
        /// <summary>
        /// Working references used while BuildDataTables runs. Afterward col points at PERIOD, the
        /// last key column added. All three are null after deserialization.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;
        /// <summary>
        ///数据初始化
        ///</summary>
        public StorageMidstData() {
            // Creates the table. Until this runs, Tables["T_STORAGEMIDST"] returns null.
            this.BuildDataTables();
        }

        /// <summary>
        ///定义结构
        ///</summary>
        private void BuildDataTables() {
            #region Table
            //实体：StorageMidstData
            table = new System.Data.DataTable("T_STORAGEMIDST");
            table.Columns.Add(T_STORAGEMIDST_ENDTIME, typeof(DateTime));
            table.Columns.Add(T_STORAGEMIDST_OFFICEID, typeof(String));
            table.Columns.Add(T_STORAGEMIDST_LEECHDOMNO, typeof(String));
            table.Columns.Add(T_STORAGEMIDST_BATCHSERIAL, typeof(String));
            // BATCHNO is separate from BATCHSERIAL and is not in the key, so two rows may share a
            // BATCHNO.
            table.Columns.Add(T_STORAGEMIDST_BATCHNO, typeof(String));
            table.Columns.Add(T_STORAGEMIDST_BUYPRICE, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_WHOLESALEPRICE, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_RETAILPRICE, typeof(Decimal));
            // All quantity and price columns are decimal, so fractional amounts are kept exactly.
            table.Columns.Add(T_STORAGEMIDST_UPAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_INAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_OUTAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_DISCARDAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_WITHDRAWINAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_WITHDRAWOUTAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_MOVEINAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_MOVEOUTAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_ADJUSTAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_DOWMAMOUNT, typeof(Decimal));
            table.Columns.Add(T_STORAGEMIDST_PERIOD, typeof(String));
            table.Columns.Add(T_STORAGEMIDST_UPTIME, typeof(DateTime));
            list = new System.Collections.ArrayList();
            col = table.Columns[T_STORAGEMIDST_OFFICEID];
            list.Add(col);
            col = table.Columns[T_STORAGEMIDST_LEECHDOMNO];
            list.Add(col);
            col = table.Columns[T_STORAGEMIDST_BATCHSERIAL];
            list.Add(col);
            col = table.Columns[T_STORAGEMIDST_PERIOD];
            list.Add(col);
            // A row is unique only on the full combination of four values. The same office, item
            // and batch may appear once per PERIOD, and a repeat of all four values throws
            // ConstraintException. None of the four may be null. Rows.Find needs values in the
            // order OFFICEID, LEECHDOMNO, BATCHSERIAL, PERIOD.
            table.PrimaryKey = ((System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn))));

            this.Tables.Add(table);
            #endregion
        }
    }
}
