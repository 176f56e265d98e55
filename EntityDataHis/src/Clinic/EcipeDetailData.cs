/*
 * Defines a DataSet holding one table, D_ECIPE_DETAIL, whose fourteen typed columns and
 * five-column composite primary key are set up by the public constructor; the public string
 * constants are the column names callers use to read and write rows.
 */
namespace EntityData.His.Clinic
{
    using System;
    using System.Data;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    /// <summary>
    ///		表明D_ECIPE_DETAIL数据集表的属性数据集管理类
    /// </summary>
    [Serializable,DesignerCategory("Code")]
    public class EcipeDetailData : DataSet
    {
        /// <summary>
        /// 就诊记录号
        /// </summary>
        public const string D_ECIPE_DETAIL_DETAILACCOUNTID = "DETAILACCOUNTID";
        /// <summary>
        /// 处方号
        /// </summary>
        public const string D_ECIPE_DETAIL_LEECHDOMNO = "LEECHDOMNO";
        /// <summary>
        /// 药品批次
        /// </summary>
        public const string D_ECIPE_DETAIL_BATCHSERIAL = "BATCHSERIAL";
        /// <summary>
        /// 药品数量
        /// </summary>
        public const string D_ECIPE_DETAIL_LEECHDOMAMOUNT = "LEECHDOMAMOUNT";

        public const string D_ECIPE_DETAIL_DRUGSTORENAME ="DRUGSTORENAME";
        /// <summary>
        /// 药品库存编号
        /// </summary>
        public const string D_ECIPE_DETAIL_DRUGSTOREID = "DRUGSTOREID";
        /// <summary>
        /// 进货价
        /// </summary>
        public const string D_ECIPE_DETAIL_BUYPRICE = "BUYPRICE";
        /// <summary>
        /// 批发价
        /// </summary>
        public const string D_ECIPE_DETAIL_WHOLESALEPRICE = "WHOLESALEPRICE";
        /// <summary>
        /// 零售价
        /// </summary>
        public const string D_ECIPE_DETAIL_RETAILPRICE = "RETAILPRICE";
        /// <summary>
        /// 经手时间
        /// </summary>
        public const string D_ECIPE_DETAIL_OPERATEDATE = "OPERATEDATE";
        /// <summary>
        /// 处方明细序号
        /// </summary>
        public const string D_ECIPE_DETAIL_ORDERID = "ORDERID";
        /// <summary>
        /// 执行标记
        /// </summary>
        public const string D_ECIPE_DETAIL_CANCELMARK = "CANCELMARK";
        /// <summary>
        /// 唯一码
        /// </summary>
        public const string D_ECIPE_DETAIL_SERIALNO = "SERIALNO";

        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private ArrayList list;

        /// <summary>
        /// Deserialization path: only the base constructor runs, so BuildDataTables is not called
        /// and the table, col and list fields stay null; any table comes from the serialized data.
        /// </summary>
        private EcipeDetailData(SerializationInfo info, StreamingContext context) : base(info,context)
        {
        }

        public EcipeDetailData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        ///		建立数据集表
        /// </summary>
        private void BuildDataTables()
        {
            this.table=new System.Data.DataTable("D_ECIPE_DETAIL");

            // Columns are added in this order, so positional access follows it: CANCELMARK sits at
            // index 10 and ORDERID at 11, the reverse of their constant declarations.
            this.table.Columns.Add(D_ECIPE_DETAIL_DETAILACCOUNTID,typeof(string));
            this.table.Columns.Add(D_ECIPE_DETAIL_LEECHDOMNO,typeof(string));
            this.table.Columns.Add(D_ECIPE_DETAIL_BATCHSERIAL,typeof(string));
            this.table.Columns.Add(D_ECIPE_DETAIL_LEECHDOMAMOUNT,typeof(decimal));
            this.table.Columns.Add(D_ECIPE_DETAIL_DRUGSTORENAME,typeof(string));
            this.table.Columns.Add(D_ECIPE_DETAIL_DRUGSTOREID,typeof(string));
            this.table.Columns.Add(D_ECIPE_DETAIL_BUYPRICE,typeof(decimal));
            this.table.Columns.Add(D_ECIPE_DETAIL_WHOLESALEPRICE,typeof(decimal));
            this.table.Columns.Add(D_ECIPE_DETAIL_RETAILPRICE,typeof(decimal));
            this.table.Columns.Add(D_ECIPE_DETAIL_OPERATEDATE,typeof(System.DateTime));
            this.table.Columns.Add(D_ECIPE_DETAIL_CANCELMARK,typeof(string));
            this.table.Columns.Add(D_ECIPE_DETAIL_ORDERID,typeof(string));
            this.table.Columns.Add(D_ECIPE_DETAIL_SERIALNO,typeof(string));
            // ITEMID has no name constant, so callers must use this literal.
            this.table.Columns.Add("ITEMID",typeof(string));

            // col and list are scratch fields: col picks each key column in turn and list gathers
            // them in key order.
            this.list=new ArrayList();

            this.col=this.table.Columns[D_ECIPE_DETAIL_DETAILACCOUNTID];
            this.list.Add(this.col);
            this.col=this.table.Columns[D_ECIPE_DETAIL_LEECHDOMNO];
            this.list.Add(this.col);
            this.col=this.table.Columns[D_ECIPE_DETAIL_BATCHSERIAL];
            this.list.Add(this.col);
            this.col=this.table.Columns[D_ECIPE_DETAIL_CANCELMARK];
            this.list.Add(this.col);
            this.col=this.table.Columns[D_ECIPE_DETAIL_SERIALNO];
            this.list.Add(this.col);

            // Setting the key makes these five columns reject DBNull and makes Rows.Add throw
            // ConstraintException for a second row with the same five values. Rows.Find must get
            // values in list order, e.g. Find(new object[]{ account, leechdomNo, batch,
            // cancelMark, serialNo }).
            this.table.PrimaryKey=(System.Data.DataColumn[])this.list.ToArray(typeof(System.Data.DataColumn));

            // Until this Add the table is not reachable through Tables; afterwards
            // Tables["D_ECIPE_DETAIL"] returns it.
            this.Tables.Add(this.table);
        }
    }
}
