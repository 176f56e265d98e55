/*
 * Defines a typed DataSet with one table, I_ITEMRELATIONYP, which pairs an item ID on the HIS side
 * with an item ID on the medicare side for each medicare type. The public constructor builds the
 * schema once. The private serialization constructor restores the set from serialized data instead
 * and leaves the table field unset. Rows are keyed on the HIS item ID together with the medicare
 * type.
 */
namespace EntityData.His.Medicare
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable(), DesignerCategory("Code")]
    public class MIItemRelationYPData : DataSet
    {
        /// <summary>
        /// 医疗类别
        /// </summary>
        public const string I_ITEMRELATIONYP_MEDICARETYPE = "MEDICARETYPE";
        /// <summary>
        /// 项目ID_HIS
        /// </summary>
        public const string I_ITEMRELATIONYP_ITEMIDHIS = "ITEMIDHIS";
        /// <summary>
        /// 项目ID_医保
        /// </summary>
        public const string I_ITEMRELATIONYP_ITEMIDMED = "ITEMIDMED";
        /// <summary>
        /// 操作员ID
        /// </summary>
        public const string I_ITEMRELATIONYP_OPID = "OPID";
        /// <summary>
        /// 导入时间
        /// </summary>
        public const string I_ITEMRELATIONYP_IMPORTDT = "IMPORTDT";
        /// <summary>
        /// 交易时间
        /// </summary>
        public const string I_ITEMRELATIONYP_TRANDT = "TRANDT";
        /// <summary>
        /// 备用1
        /// </summary>
        public const string I_ITEMRELATIONYP_PRE1 = "PRE1";
        /// <summary>
        /// 备用2
        /// </summary>
        public const string I_ITEMRELATIONYP_PRE2 = "PRE2";
        /// <summary>
        /// 备用3
        /// </summary>
        public const string I_ITEMRELATIONYP_PRE3 = "PRE3";
        /// <summary>
        /// Only BuildDataTables sets this field; col and list below just hold columns while the
        /// primary key array is put together.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;
        private MIItemRelationYPData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public MIItemRelationYPData()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("I_ITEMRELATIONYP");
            this.table.Columns.Add(I_ITEMRELATIONYP_MEDICARETYPE, typeof(int));
            this.table.Columns.Add(I_ITEMRELATIONYP_ITEMIDHIS, typeof(string));
            this.table.Columns.Add(I_ITEMRELATIONYP_ITEMIDMED, typeof(string));
            this.table.Columns.Add(I_ITEMRELATIONYP_OPID, typeof(string));
            this.table.Columns.Add(I_ITEMRELATIONYP_IMPORTDT, typeof(DateTime));
            this.table.Columns.Add(I_ITEMRELATIONYP_TRANDT, typeof(DateTime));
            this.table.Columns.Add(I_ITEMRELATIONYP_PRE1, typeof(string));
            this.table.Columns.Add(I_ITEMRELATIONYP_PRE2, typeof(string));
            this.table.Columns.Add(I_ITEMRELATIONYP_PRE3, typeof(string));
            // This column has no named constant, so callers address it by this literal name.
            this.table.Columns.Add("ITEMIDHISMAIN", typeof(string));
            list = new ArrayList();
            col = this.table.Columns[I_ITEMRELATIONYP_ITEMIDHIS];
            list.Add(col);
            col = this.table.Columns[I_ITEMRELATIONYP_MEDICARETYPE];
            list.Add(col);
            // The key is composite, in the order ITEMIDHIS, MEDICARETYPE, and neither column may
            // be null. ("A1", 1) can sit beside ("A1", 2), but adding a second ("A1", 1) throws a
            // ConstraintException. Rows.Find takes the values in this same order.
            this.table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
            // A row added without a medicare type gets 0, which keeps the non-null key column
            // filled.
            this.table.Columns[I_ITEMRELATIONYP_MEDICARETYPE].DefaultValue = 0;
            this.Tables.Add(this.table);
        }
    }
}
