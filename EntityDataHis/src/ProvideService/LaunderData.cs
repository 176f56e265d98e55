/*
 * Builds the schema for cleaning and disinfection request rows as a DataSet subclass with one
 * table named PRS_LAUNDER. The public constructor calls BuildDataTables, which adds one typed
 * column per public constant, keys the table on LAUNDERNO plus LAUNDERSMALLNO, and registers it in
 * Tables. The constants are the only link between callers and the columns, so changing a
 * constant's text changes the column name every caller must use. The private serialization
 * constructor passes everything to the base DataSet and does not rebuild the table.
 */
namespace EntityData.His.ProvideService {
    using System;
    
    
    /// <summary>
    ///表示强类型化数据集。
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class LaunderData : global::System.Data.DataSet {
        #region 常量定义
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-清洗消毒数量
        ///</summary>
        public const string PRS_LAUNDER_AMOUNT = "AMOUNT";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-审核人
        ///</summary>
        public const string PRS_LAUNDER_AUDITINGOPERATORID = "AUDITINGOPERATORID";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-审核时间
        ///</summary>
        public const string PRS_LAUNDER_AUDITINGTIME = "AUDITINGTIME";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-申请所属科室
        ///</summary>
        public const string PRS_LAUNDER_BELONGOFFICEID = "BELONGOFFICEID";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-清洗消毒编号
        ///</summary>
        public const string PRS_LAUNDER_DESINFECTIONNO = "DESINFECTIONNO";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-清洗消毒单价
        ///</summary>
        public const string PRS_LAUNDER_DESINFECTIONPRICE = "DESINFECTIONPRICE";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-清洗消毒流水号
        ///</summary>
        public const string PRS_LAUNDER_DESINFECTIONSMALLNO = "DESINFECTIONSMALLNO";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-清洗消毒申请编号
        ///</summary>
        public const string PRS_LAUNDER_LAUNDERNO = "LAUNDERNO";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-备注
        ///</summary>
        public const string PRS_LAUNDER_MARK = "MARK";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-清洗消毒金额
        ///</summary>
        public const string PRS_LAUNDER_MONEY = "MONEY";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-操作日期
        ///</summary>
        public const string PRS_LAUNDER_OPERATEDATE = "OPERATEDATE";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-操作时间
        ///</summary>
        public const string PRS_LAUNDER_OPERATETIME = "OPERATETIME";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-操作员
        ///</summary>
        public const string PRS_LAUNDER_OPERATORID = "OPERATORID";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-配置项ID
        ///</summary>
        public const string PRS_LAUNDER_PACKAGEID = "PACKAGEID";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-执行价
        ///</summary>
        public const string PRS_LAUNDER_PROVIDEPRICE = "PROVIDEPRICE";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-清洗消毒申请流水号
        ///</summary>
        public const string PRS_LAUNDER_LAUNDERSMALLNO = "LAUNDERSMALLNO";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-请领库房
        ///</summary>
        public const string PRS_LAUNDER_STOREROOMID = "STOREROOMID";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-清洗消毒申请状态
        ///</summary>
        public const string PRS_LAUNDER_LAUNDERSTATE = "LAUNDERSTATE";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-项目名称
        ///</summary>
        public const string PRS_LAUNDER_PACKAGENAME = "PACKAGENAME";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-规格
        ///</summary>
        public const string PRS_LAUNDER_SPECS = "SPECS";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-申请人所属科室
        ///</summary>
        public const string PRS_LAUNDER_BELONGOFFICE = "BELONGOFFICE";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-消毒库存
        ///</summary>
        public const string PRS_LAUNDER_STORAGEAMOUNT = "STORAGEAMOUNT";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-是否已经被选中
        ///</summary>
        public const string PRS_LAUNDER_SELECTSTATE = "SELECTSTATE";
        /// <summary>
        ///其它清洗消毒-清洗消毒申请表-配置项拼音
        ///</summary>
        public const string PRS_LAUNDER_SPELLNO = "SPELLNO";
        #endregion
        /// <summary>
        ///LaunderData反序列化
        ///</summary>
        private LaunderData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
        }
        /// <summary>
        /// Working references for BuildDataTables: table holds the table under construction, col
        /// holds the column being looked up, and list collects the key columns in order. They
        /// remain set after construction and are null on the deserialization path.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;
        /// <summary>
        ///数据初始化
        ///</summary>
        public LaunderData() {
            // The table exists only after this call, and any code reading Tables["PRS_LAUNDER"]
            // depends on it.
            this.BuildDataTables();
        }

        /// <summary>
        ///定义结构
        ///</summary>
        private void BuildDataTables() {
            #region Table
            //实体：LaunderData
            //PrimaryKey:LaunderNo-清洗消毒申请编号, LaunderSmallNo-清洗消毒申请流水号
            table = new System.Data.DataTable("PRS_LAUNDER");
            // Column types bind what a row accepts. Assigning a value that cannot be converted to
            // the column's int, decimal, DateTime or bool type throws when the field is set.
            // Fields never set hold DBNull.Value.
            table.Columns.Add(PRS_LAUNDER_AMOUNT, typeof(int));
            table.Columns.Add(PRS_LAUNDER_AUDITINGOPERATORID, typeof(string));
            table.Columns.Add(PRS_LAUNDER_AUDITINGTIME, typeof(DateTime));
            table.Columns.Add(PRS_LAUNDER_BELONGOFFICEID, typeof(string));
            table.Columns.Add(PRS_LAUNDER_DESINFECTIONNO, typeof(string));
            // The price columns and MONEY use decimal, so an amount such as 12.50 keeps exact
            // cents without binary floating-point rounding.
            table.Columns.Add(PRS_LAUNDER_DESINFECTIONPRICE, typeof(decimal));
            table.Columns.Add(PRS_LAUNDER_DESINFECTIONSMALLNO, typeof(int));
            table.Columns.Add(PRS_LAUNDER_LAUNDERNO, typeof(string));
            table.Columns.Add(PRS_LAUNDER_MARK, typeof(string));
            table.Columns.Add(PRS_LAUNDER_MONEY, typeof(decimal));
            table.Columns.Add(PRS_LAUNDER_OPERATEDATE, typeof(DateTime));
            table.Columns.Add(PRS_LAUNDER_OPERATETIME, typeof(DateTime));
            table.Columns.Add(PRS_LAUNDER_OPERATORID, typeof(string));
            // PACKAGEID is an int column, whereas the other identifier columns in this table are
            // strings, so callers must pass a number here.
            table.Columns.Add(PRS_LAUNDER_PACKAGEID, typeof(int));
            table.Columns.Add(PRS_LAUNDER_PROVIDEPRICE, typeof(decimal));
            table.Columns.Add(PRS_LAUNDER_LAUNDERSMALLNO, typeof(int));
            table.Columns.Add(PRS_LAUNDER_STOREROOMID, typeof(string));
            table.Columns.Add(PRS_LAUNDER_LAUNDERSTATE, typeof(int));
            table.Columns.Add(PRS_LAUNDER_PACKAGENAME, typeof(string));
            table.Columns.Add(PRS_LAUNDER_SPECS, typeof(string));
            table.Columns.Add(PRS_LAUNDER_BELONGOFFICE, typeof(string));
            table.Columns.Add(PRS_LAUNDER_STORAGEAMOUNT, typeof(int));
            // SELECTSTATE is a bool column outside the key, so toggling it on a row never collides
            // with another row.
            table.Columns.Add(PRS_LAUNDER_SELECTSTATE, typeof(bool));
            table.Columns.Add(PRS_LAUNDER_SPELLNO, typeof(string));
            list = new System.Collections.ArrayList();
            col = table.Columns[PRS_LAUNDER_LAUNDERNO];
            list.Add(col);
            col = table.Columns[PRS_LAUNDER_LAUNDERSMALLNO];
            list.Add(col);
            // The key pairs a string request number with an int line number. Rows ("A", 1) and
            // ("A", 2) coexist, and a second ("A", 1) throws ConstraintException. Neither key
            // column may be null. Rows.Find expects values in this order, with LAUNDERNO first.
            table.PrimaryKey = ((System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn))));
            this.Tables.Add(table);
            #endregion
        }
    }
}
