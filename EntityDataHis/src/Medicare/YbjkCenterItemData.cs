/*
 * Builds a DataSet with one table, YBJK_CENTERITEM, whose columns are named by the public string
 * constants below and typed in BuildDataTables. The public constructor creates the empty schema
 * for callers to fill. Rows are then identified by the pair ITEMTYPE and ITEMNOYB, in that order.
 * The serialization constructor takes schema and rows from the stream instead of rebuilding them.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Medicare
{
  /// 类YbjkCenterItemData 医保中心名称
  /// EntityData.His.Medicare
  [Serializable]
  [DesignerCategoryAttribute("Code")]
  public class YbjkCenterItemData : DataSet
  {
    //YBJK_CENTERITEM    	中心数据库名称表
    public const string YBJK_CENTERITEM_FLAG = "FLAG";
    public const string YBJK_CENTERITEM_ITEMDATAYB = "ITEMDATAYB";
    public const string YBJK_CENTERITEM_ITEMMEMO = "ITEMMEMO";
    public const string YBJK_CENTERITEM_ITEMNAMEYB = "ITEMNAMEYB";
    public const string YBJK_CENTERITEM_ITEMNOYB = "ITEMNOYB";
    public const string YBJK_CENTERITEM_ITEMTYPE = "ITEMTYPE";
    public const string YBJK_CENTERITEM_PYM = "PYM";
    public const string YBJK_CENTERITEM_REIMBURSEID = "REIMBURSEID";
    public const string YBJK_CENTERITEM_SCALESELF = "SCALESELF";
    public const string YBJK_CENTERITEM_FPXMMC = "FPXMMC";
    public const string YBJK_CENTERITEM_YBXM = "YBXM";
    public const string YBJK_CENTERITEM_YPLBMC = "YPLBMC";
    public const string YBJK_CENTERITEM_SPECS = "SPECS";
    public const string YBJK_CENTERITEM_UNIT = "UNIT";
    public const string YBJK_CENTERITEM_UNITPRICE = "UNITPRICE";
    public const string YBJK_CENTERITEM_FPXMBH = "FPXMBH";
    public const string YBJK_CENTERITEM_YPLBBH = "YPLBBH";

    /// <summary>
    /// Set only by BuildDataTables and left null after deserialization, so the table is reached
    /// through Tables["YBJK_CENTERITEM"] rather than this field.
    /// </summary>
    private DataTable table;
    /// <summary>
    /// col and list are scratch holders for assembling the primary key and play no part once
    /// construction ends.
    /// </summary>
    private DataColumn col;
    private ArrayList list;

    /// 序列化构造 构造函数
    /// EntityData.His.Medicare
    private YbjkCenterItemData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// 类YbjkCenterItemData 构造函数
    /// EntityData.His.Medicare
    public YbjkCenterItemData()
    {
      // Without this call the DataSet has no tables, and Tables["YBJK_CENTERITEM"] returns null.
      this.BuildDataTables();
    }

    /// 构建类YbjkCenterItemData 的数据表结构
    /// EntityData.His.Medicare
    private void BuildDataTables()
    {
      //构建中心数据名称表
      this.table = new DataTable("YBJK_CENTERITEM");

      this.table.Columns.Add(YBJK_CENTERITEM_FLAG, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_ITEMDATAYB, typeof(Decimal));
      this.table.Columns.Add(YBJK_CENTERITEM_ITEMMEMO, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_ITEMNAMEYB, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_ITEMNOYB, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_ITEMTYPE, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_PYM, typeof(string));
      // Int16 holds only -32768 to 32767, so assigning 40000 here makes the conversion fail and
      // the row setter throw.
      this.table.Columns.Add(YBJK_CENTERITEM_REIMBURSEID, typeof(Int16));
      this.table.Columns.Add(YBJK_CENTERITEM_SCALESELF, typeof(Double));
      this.table.Columns.Add(YBJK_CENTERITEM_FPXMMC, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_YBXM, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_YPLBMC, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_SPECS, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_UNIT, typeof(string));
      this.table.Columns.Add(YBJK_CENTERITEM_UNITPRICE, typeof(Double));
      this.table.Columns.Add(YBJK_CENTERITEM_FPXMBH, typeof(Int16));
      this.table.Columns.Add(YBJK_CENTERITEM_YPLBBH, typeof(string));

      this.list = new ArrayList();

      // Key columns are gathered in order, ITEMTYPE first and then ITEMNOYB, so Rows.Find must get
      // the values in that order, e.g. new object[] { type, no }.
      this.col = this.table.Columns[YBJK_CENTERITEM_ITEMTYPE];
      this.list.Add(this.col);
      this.col = this.table.Columns[YBJK_CENTERITEM_ITEMNOYB];
      this.list.Add(this.col);

      // ArrayList.ToArray(Type) returns a plain Array, hence the cast. Setting the key makes the
      // pair unique and both columns non-null, so a repeated (ITEMTYPE, ITEMNOYB) pair or a DBNull
      // in either throws on add.
      this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));

      this.Tables.Add(this.table);
    }
  }
}
