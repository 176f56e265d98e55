/*
 * Builds the schema for medicine usage ledger rows as a DataSet subclass with one table named
 * H_MEDMATERIALS_ACCOUNT. The public constructor calls BuildDataTables, which adds seventeen typed
 * columns named by the public constants, keys the table on the string ID column, and adds it to
 * Tables. Nothing here generates ID values, so every row needs a caller-supplied, unique ID. The
 * private serialization constructor hands restoration to the base DataSet without rebuilding the
 * table.
 */
namespace EntityData.His.Storeroom {
    using System;
    
    
    /// <summary>
    ///表示强类型化数据集。
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class MedMaterialsAccountData : global::System.Data.DataSet {
        
        #region 常量定义
        /// <summary>
        ///药品用量流水表——药品数量
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_AMOUNT = "AMOUNT";
        /// <summary>
        ///药品用量流水表——药品剂量（药品请领时，记录剂量数量）
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_PACKAMOUNT = "PACKAMOUNT";
        /// <summary>
        ///药品用量流水表——当前住院标记
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        /// <summary>
        ///药品用量流水表——诊断号
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_DIAGNOSEID = "DIAGNOSEID";
        /// <summary>
        ///药品用量流水表——操作科室
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_EXECOFFICEID = "EXECOFFICEID";
        /// <summary>
        ///药品用量流水表——唯一标识
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_ID = "ID";
        /// <summary>
        ///药品用量流水表——住院号
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_INHOSID = "INHOSID";
        /// <summary>
        ///药品用量流水表——住院状态
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_INHOSSTATE = "INHOSSTATE";
        /// <summary>
        ///药品用量流水表——药品目录编码
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_LEECHDOMNO = "LEECHDOMNO";
        /// <summary>
        ///药品用量流水表——操作时间
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_OPERATEDATE = "OPERATEDATE";
        /// <summary>
        ///药品用量流水表——操作员
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_OPERATORID = "OPERATORID";
        /// <summary>
        ///药品用量流水表——单价
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_UNITPRICE = "UNITPRICE";
        /// <summary>
        ///药品用量流水表——规格
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_SPECS = "SPECS";
        /// <summary>
        ///药品用量流水表——本卷药品目录类型
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_LEECHDOMCLASS = "LEECHDOMCLASS";
        /// <summary>
        ///药品用量流水表——药品剂型编码
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_DOSAGETYPE = "DOSAGETYPE";
        /// <summary>
        ///药品用量流水表——药品数量单位
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_UNIT = "UNIT";
        /// <summary>
        ///药品用量流水表——药品生产批次流水号
        ///</summary>
        public const string H_MEDMATERIALS_ACCOUNT_BATCHSERIAL = "BATCHSERIAL";
        #endregion
        /// <summary>
        ///MedMaterialsAccountData反序列化
        ///</summary>
        private MedMaterialsAccountData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
        /// <summary>
        /// Working references used only while BuildDataTables runs. Afterward table points at
        /// H_MEDMATERIALS_ACCOUNT and col at its ID column. All three are null on the
        /// deserialization path.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;
        /// <summary>
        ///数据初始化
        ///</summary>
        public MedMaterialsAccountData() {
            // Creates the table. Without this call, Tables holds nothing and lookups by name
            // return null.
            this.BuildDataTables();
        }
        /// <summary>
        ///定义结构
        ///</summary>
        private void BuildDataTables() {
            #region Table
            //PrimaryKey:ID-药品用量流水表
            table = new System.Data.DataTable("H_MEDMATERIALS_ACCOUNT");
            // AMOUNT is decimal, so a fractional quantity such as 0.5 is kept exactly. PACKAMOUNT
            // is a string column and holds whatever text the caller puts in it.
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_AMOUNT, typeof(decimal));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_PACKAMOUNT, typeof(string));
            // CURRENTINHOSMARK and INHOSSTATE are int columns, so callers store numeric codes here
            // rather than text.
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_CURRENTINHOSMARK, typeof(int));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_DIAGNOSEID, typeof(string));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_EXECOFFICEID, typeof(string));
            // ID is a string key compared as text, so "10" and "010" are two distinct keys.
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_ID, typeof(string));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_INHOSID, typeof(string));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_INHOSSTATE, typeof(int));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_LEECHDOMNO, typeof(string));
            // OPERATEDATE is a single DateTime column, so it carries both the date and the time of
            // the operation.
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_OPERATEDATE, typeof(DateTime));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_OPERATORID, typeof(string));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_UNITPRICE, typeof(decimal));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_SPECS, typeof(string));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_LEECHDOMCLASS, typeof(string));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_DOSAGETYPE, typeof(string));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_UNIT, typeof(string));
            table.Columns.Add(H_MEDMATERIALS_ACCOUNT_BATCHSERIAL, typeof(string));
            list = new System.Collections.ArrayList();
            col = table.Columns[H_MEDMATERIALS_ACCOUNT_ID];
            list.Add(col);
            // This is a single-column key. ID may not be null and must be unique, and a repeated
            // ID throws ConstraintException when the row is added. Rows.Find takes just the ID
            // value.
            table.PrimaryKey = ((System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn))));

            this.Tables.Add(table);
            #endregion
        }
    }
}
