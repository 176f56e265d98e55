/*
 * Defines a typed DataSet with one table, YB_YP_INFO, that lists drugs by code within each
 * medicare type. Each row holds the name, charge category, grade, pinyin and wubi lookup codes,
 * price, dosage form, specification, unit and remark, plus sixteen spare text columns, PRE0 to
 * PRE15. The public constructor builds the schema. The private serialization constructor restores
 * it from serialized data and leaves the private fields null. Rows are keyed on drug code together
 * with medicare type.
 */
namespace EntityData.His.Medicare
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable(), DesignerCategory("Code")]
    public class YBYPInfoData : DataSet
    {
        /// <summary>
        /// 医疗类别
        /// </summary>
        public const string YB_YP_INFO_MEDICARETYPE = "MEDICARETYPE";
        /// <summary>
        /// 药品编码
        /// </summary>
        public const string YB_YP_INFO_YPBM = "YPBM";
        /// <summary>
        /// 药品名称
        /// </summary>
        public const string YB_YP_INFO_YPMC = "YPMC";
        /// <summary>
        /// 收费类别
        /// </summary>
        public const string YB_YP_INFO_SFLB = "SFLB";
        /// <summary>
        /// 药品等级
        /// </summary>
        public const string YB_YP_INFO_YPDJ = "YPDJ";
        /// <summary>
        /// 拼音助记码
        /// </summary>
        public const string YB_YP_INFO_PYZJM = "PYZJM";
        /// <summary>
        /// 五笔助记码
        /// </summary>
        public const string YB_YP_INFO_WBZJM = "WBZJM";
        /// <summary>
        /// 价格
        /// </summary>
        public const string YB_YP_INFO_PRICE = "PRICE";
        /// <summary>
        /// 剂型
        /// </summary>
        public const string YB_YP_INFO_JX = "JX";
        /// <summary>
        /// 规格
        /// </summary>
        public const string YB_YP_INFO_GG = "GG";
        /// <summary>
        /// 单位
        /// </summary>
        public const string YB_YP_INFO_UNIT = "UNIT";
        /// <summary>
        /// 备注
        /// </summary>
        public const string YB_YP_INFO_REMARK = "REMARK";
        /// <summary>
        /// These sixteen spare columns are plain nullable strings with no default, so whatever they
        /// mean is set by the code that fills them.
        /// </summary>
        public const string YB_YP_INFO_PRE0 = "PRE0";
        public const string YB_YP_INFO_PRE1 = "PRE1";
        public const string YB_YP_INFO_PRE2 = "PRE2";
        public const string YB_YP_INFO_PRE3 = "PRE3";
        public const string YB_YP_INFO_PRE4 = "PRE4";
        public const string YB_YP_INFO_PRE5 = "PRE5";
        public const string YB_YP_INFO_PRE6 = "PRE6";
        public const string YB_YP_INFO_PRE7 = "PRE7";
        public const string YB_YP_INFO_PRE8 = "PRE8";
        public const string YB_YP_INFO_PRE9 = "PRE9";
        public const string YB_YP_INFO_PRE10 = "PRE10";
        public const string YB_YP_INFO_PRE11 = "PRE11";
        public const string YB_YP_INFO_PRE12 = "PRE12";
        public const string YB_YP_INFO_PRE13 = "PRE13";
        public const string YB_YP_INFO_PRE14 = "PRE14";
        public const string YB_YP_INFO_PRE15 = "PRE15";

        /// <summary>
        /// Only BuildDataTables assigns these; col and list are scratch holders used while the key
        /// is built.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        /// <summary>
        /// On the deserialization path the base constructor brings the tables back from info, and
        /// BuildDataTables is skipped.
        /// </summary>
        private YBYPInfoData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public YBYPInfoData()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("YB_YP_INFO");
            // MEDICARETYPE is the only numeric column; every other column, price included, is
            // text.
            this.table.Columns.Add(YB_YP_INFO_MEDICARETYPE, typeof(int));
            this.table.Columns.Add(YB_YP_INFO_YPBM, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_YPMC, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_SFLB, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_YPDJ, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PYZJM, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_WBZJM, typeof(string));
            // PRICE is a string column, so sorting or filtering on it compares text, and "10.5"
            // orders before "9.0". Parse it before doing any arithmetic.
            this.table.Columns.Add(YB_YP_INFO_PRICE, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_JX, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_GG, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_UNIT, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_REMARK, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE0, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE1, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE2, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE3, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE4, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE5, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE6, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE7, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE8, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE9, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE10, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE11, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE12, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE13, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE14, typeof(string));
            this.table.Columns.Add(YB_YP_INFO_PRE15, typeof(string));
            list = new ArrayList();
            col = this.table.Columns[YB_YP_INFO_YPBM];
            list.Add(col);
            col = this.table.Columns[YB_YP_INFO_MEDICARETYPE];
            list.Add(col);
            // The key is composite, in the order YPBM, MEDICARETYPE, and both columns become
            // non-null. One drug code may appear once per medicare type, so ("X1", 0) and ("X1",
            // 3) coexist, while a second ("X1", 0) throws a ConstraintException.
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            // A row that never sets MEDICARETYPE gets 0, so a row with only YPBM filled is keyed
            // under type 0 instead of failing the non-null check.
            this.table.Columns[YB_YP_INFO_MEDICARETYPE].DefaultValue = 0;
            this.Tables.Add(this.table);
        }
    }
}
