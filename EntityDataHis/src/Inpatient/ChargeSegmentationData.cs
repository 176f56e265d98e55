using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using SystemFramework;


namespace EntityData.His.Inpatient
{
    /// <summary>
    /// 收费切分（T_CHARGESEGMENTATION）
    /// </summary>
    [DesignerCategory("Code")]
    [Serializable]
    public class ChargeSegmentationData : DataSet
    {

    
    /// <summary>
    /// 属性 应收金额
    /// </summary>
    public const string H_CHARGESEGMENTATION_AMOUNT = "AMOUNT";

    /// <summary>
    /// 属性 收费种类
    /// </summary>
    public const string H_CHARGESEGMENTATION_CHARGEKINDID = "CHARGEKINDID";

    /// <summary>
    /// 属性 住院登记表中的CURRENTINHOSMARK
    /// </summary>
    public const string H_CHARGESEGMENTATION_CURRENTINHOSMARK = "CURRENTINHOSMARK";

    /// <summary>
    /// 属性 记账科目编码
    /// </summary>
    public const string H_CHARGESEGMENTATION_DETAILACCOUNTID = "DETAILACCOUNTID";

    /// <summary>
    /// 属性 住院号
    /// </summary>
    public const string H_CHARGESEGMENTATION_INHOSID = "INHOSID";

    /// <summary>
    /// 属性 项目编码
    /// </summary>
    public const string H_CHARGESEGMENTATION_ITEMID = "ITEMID";

    /// <summary>
    /// 属性 医疗类型
    /// </summary>
    public const string H_CHARGESEGMENTATION_MEDICARETYPE = "MEDICARETYPE";

    /// <summary>
    /// 属性 实收金额
    /// </summary>
    public const string H_CHARGESEGMENTATION_MONEY = "MONEY";

    /// <summary>
    /// 属性 医嘱ID
    /// </summary>
    public const string H_CHARGESEGMENTATION_ORDERID = "ORDERID";

    /// <summary>
    /// 属性 单价
    /// </summary>
    public const string H_CHARGESEGMENTATION_UNITPRICE = "UNITPRICE";

    /// <summary>
    /// 属性 收费种类名称
    /// </summary>
    public const string H_CHARGESEGMENTATION_CHARGEKIND = "CHARGEKIND";

    /// <summary>
    /// 属性 收费项目名称
    /// </summary>
    public const string H_CHARGESEGMENTATION_CHARGEITEM = "CHARGEITEM";

    /// <summary>
    /// 属性 检查方式
    /// </summary>
    public const string H_CHARGESEGMENTATION_CHECKTYPE = "CHECKTYPE";

    /// <summary>
    /// These three fields are scratch state used only while BuildDataTables runs. Afterwards they
    /// still point at the last table, column and key list that were built.
    /// </summary>
    private DataTable table;
    private DataColumn col;
    private global::System.Collections.ArrayList list;


    /// <summary>
    /// This is the deserialization constructor. It does not call BuildDataTables, so the table and
    /// its key come from the serialized data instead of being rebuilt.
    /// </summary>
    private ChargeSegmentationData(SerializationInfo info, StreamingContext context)
    : base(info, context)
    {

    }

    public ChargeSegmentationData()
    {
            this.BuildDataTables();
    }

    private void BuildDataTables()   
    {
        table = new DataTable("H_CHARGESEGMENTATION");
    //字段: 结算审查备用
    table.Columns.Add(H_CHARGESEGMENTATION_AMOUNT, typeof(decimal));
    //字段: 计费收费项目（表：D_TCHARGE_ITEM）
    table.Columns.Add(H_CHARGESEGMENTATION_CHARGEKINDID, typeof(string));
    //字段: 结算审查备用
    table.Columns.Add(H_CHARGESEGMENTATION_CURRENTINHOSMARK, typeof(int));
    //字段: 结算审查备用
    table.Columns.Add(H_CHARGESEGMENTATION_DETAILACCOUNTID, typeof(string));
    //字段: 住院表登记主表bianma
    table.Columns.Add(H_CHARGESEGMENTATION_INHOSID, typeof(string));
    //字段: 结算审查备用
    table.Columns.Add(H_CHARGESEGMENTATION_ITEMID, typeof(string));
    //字段: 结算审查备用
    table.Columns.Add(H_CHARGESEGMENTATION_MEDICARETYPE, typeof(string));
    //字段: 结算审查备用
    table.Columns.Add(H_CHARGESEGMENTATION_MONEY, typeof(decimal));
    //字段: 医嘱
    table.Columns.Add(H_CHARGESEGMENTATION_ORDERID, typeof(string));
    //字段: 结算审查备用
    table.Columns.Add(H_CHARGESEGMENTATION_UNITPRICE, typeof(decimal));
    //字段: 自制字段
    table.Columns.Add(H_CHARGESEGMENTATION_CHARGEKIND, typeof(string));
    //字段: 自制字段
    table.Columns.Add(H_CHARGESEGMENTATION_CHARGEITEM, typeof(string));
    //字段: 自制字段
    table.Columns.Add(H_CHARGESEGMENTATION_CHECKTYPE, typeof(string));

    // The primary key has four parts, in this order: INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID,
    // ORDERID. One order can therefore hold several rows that differ in accounting code. Adding a
    // row whose four values all match an existing row throws. Key columns become non-nullable, so
    // each of the four must be set.
    list = new global::System.Collections.ArrayList();
    col = table.Columns[H_CHARGESEGMENTATION_INHOSID];
    list.Add(col);
    col = table.Columns[H_CHARGESEGMENTATION_CURRENTINHOSMARK];
    list.Add(col);
    col = table.Columns[H_CHARGESEGMENTATION_DETAILACCOUNTID];
    list.Add(col);
    col = table.Columns[H_CHARGESEGMENTATION_ORDERID];
    list.Add(col);
    // Key uniqueness follows DataTable.CaseSensitive, which is false by default. So "a1" and "A1"
    // in a string key column count as the same value.
    table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
    // Callers reach the table by the name "H_CHARGESEGMENTATION". The constants above are bare
    // column names only.
    Tables.Add(table);
    }
}
}
