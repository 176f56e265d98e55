/*
 * Defines a typed DataSet with a single table, O_OPERATION_GOODS, of seven columns whose names are
 * the string constants below. The public constructor builds that schema in code. The serialization
 * constructor instead lets the DataSet base restore the schema and rows from the serialized data.
 * Rows are keyed by ORDERID and OPERATIONNO together.
 */
namespace EntityData.His.Operation {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Collections;
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class OperationGoodsThingsData : DataSet {
        public const string O_OPERATION_GOODS_ORDERID = "ORDERID";
        public const string O_OPERATION_GOODS_OPERATIONNAME = "OPERATIONNAME";
        public const string O_OPERATION_GOODS_BEFORESNUM = "BEFORESNUM";
        public const string O_OPERATION_GOODS_AFTERSNUM = "AFTERSNUM";
        public const string O_OPERATION_GOODS_OPERATIONNO = "OPERATIONNO";
        public const string O_OPERATION_GOODS_OPERATIONGOODSNO = "OPERATIONGOODSNO";
        public const string O_OPERATION_GOODS_GOODSNAME = "GOODSNAME";
        DataTable table;
        DataColumn col;
        ArrayList list;
        /// <summary>
        /// Runs only the base deserialization, so table, col and list stay null on an instance
        /// built this way; reach the table through Tables instead.
        /// </summary>
        OperationGoodsThingsData(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
        public OperationGoodsThingsData() {
            this.BuildDataTables();
        }
        void BuildDataTables() {
            this.table = new DataTable("O_OPERATION_GOODS");
            this.table.Columns.Add(O_OPERATION_GOODS_ORDERID, typeof(string));
            this.table.Columns.Add(O_OPERATION_GOODS_OPERATIONNAME, typeof(string));
            this.table.Columns.Add(O_OPERATION_GOODS_BEFORESNUM, typeof(int));
            this.table.Columns.Add(O_OPERATION_GOODS_AFTERSNUM, typeof(int));
            this.table.Columns.Add(O_OPERATION_GOODS_OPERATIONNO, typeof(string));
            this.table.Columns.Add(O_OPERATION_GOODS_OPERATIONGOODSNO, typeof(string));
            this.table.Columns.Add(O_OPERATION_GOODS_GOODSNAME, typeof(string));
            this.list = new ArrayList();
            // The key follows the order of list, so Rows.Find takes new object[] { orderId,
            // operationNo }. Rows "A","1" and "A","2" may both exist, but adding a second "A","1"
            // throws ConstraintException.
            this.col = this.table.Columns[O_OPERATION_GOODS_ORDERID];
            this.list.Add(this.col);
            this.col = this.table.Columns[O_OPERATION_GOODS_OPERATIONNO];
            this.list.Add(this.col);
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            this.Tables.Add(this.table);
        }
    }
}
