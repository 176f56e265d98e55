/*
 * Builds a DataSet with one table, H_MATERIALSEXPEND_DETAIL, whose rows are keyed by the pair
 * DETAILACCOUNTID (text) and CANCELMARK (Int32). Most columns are named by the public constants,
 * but PAYMENT and DOSAGETYPE are added under literal names. The public constructor builds the
 * empty schema. The serialization constructor restores schema and rows from the stream without
 * calling BuildDataTables.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Storeroom
{
  /// 类InhosMaterialsExpendDetailData 住院物资消耗明细
  /// EntityData.His.Storeroom
  [Serializable]
  [DesignerCategoryAttribute("Code")]
  public class InhosMaterialsExpendDetailData : DataSet 
  {
    // H_MATERIALSEXPEND_DETAIL 住院物资消耗明细
    public const string H_MATERIALSEXPEND_DETAIL_DETAILACCOUNTID = "DETAILACCOUNTID";
    public const string H_MATERIALSEXPEND_DETAIL_CANCELMARK = "CANCELMARK";
    public const string H_MATERIALSEXPEND_DETAIL_DRUGSTOREID = "DRUGSTOREID";
    public const string H_MATERIALSEXPEND_DETAIL_DRUGSTORE = "DRUGSTORE";
    public const string H_MATERIALSEXPEND_DETAIL_ENTERHOSOFFICEID = "ENTERHOSOFFICEID";
    public const string H_MATERIALSEXPEND_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
    public const string H_MATERIALSEXPEND_DETAIL_ENTERHOSOFFICE = "ENTERHOSOFFICE";
    public const string H_MATERIALSEXPEND_DETAIL_INHOSID = "INHOSID";
    public const string H_MATERIALSEXPEND_DETAIL_DIAGNOSEID = "DIAGNOSEID";
    public const string H_MATERIALSEXPEND_DETAIL_LEECHDOMDETAILNO = "LEECHDOMDETAILNO";
    /// <summary>
    /// BATCHSERIAL is declared here but added to the table after INVALIDATIONDATE, at ordinal 26.
    /// Column positions therefore cannot be inferred from the order of these constants, so index by
    /// name.
    /// </summary>
    public const string H_MATERIALSEXPEND_DETAIL_BATCHSERIAL = "BATCHSERIAL";
    public const string H_MATERIALSEXPEND_DETAIL_AMOUNT = "AMOUNT";
    public const string H_MATERIALSEXPEND_DETAIL_RETAILPRICE = "RETAILPRICE";
    public const string H_MATERIALSEXPEND_DETAIL_TOTALMONEY = "TOTALMONEY";
    public const string H_MATERIALSEXPEND_DETAIL_WHOLESALEPRICE = "WHOLESALEPRICE";
    public const string H_MATERIALSEXPEND_DETAIL_BUYPRICE = "BUYPRICE";
    public const string H_MATERIALSEXPEND_DETAIL_OPERATEDATE = "OPERATEDATE";
    public const string H_MATERIALSEXPEND_DETAIL_OPERATORID = "OPERATORID";
    public const string H_MATERIALSEXPEND_DETAIL_LeechdomName = "LEECHDOMNAME";
    public const string H_MATERIALSEXPEND_DETAIL_CURRENCYNAME = "CURRENCYNAME";
    public const string H_MATERIALSEXPEND_DETAIL_Specs = "SPECS";
    public const string H_MATERIALSEXPEND_DETAIL_Pack = "PACK";
    public const string H_MATERIALSEXPEND_DETAIL_Unit = "UNIT";
    public const string H_MATERIALSEXPEND_DETAIL_ProductArea = "PRODUCTAREA";
    public const string H_MATERIALSEXPEND_DETAIL_BatchCalculate = "BATCHCALCULATE";
    public const string H_MATERIALSEXPEND_DETAIL_LeaveFactoryDate = "LEAVEFACTORYDATE";
    public const string H_MATERIALSEXPEND_DETAIL_invalidationDate = "INVALIDATIONDATE";
    public const string H_MATERIALSEXPEND_DETAIL_BatchNo = "BATCHNO";
    public const string H_MATERIALSEXPEND_DETAIL_PackAmount = "PACKAMOUNT";
    public const string H_MATERIALSEXPEND_DETAIL_Ratio = "RATIO";
    public const string H_MATERIALSEXPEND_DETAIL_PackRetailPrice = "PACKRETAILPRICE";
    public const string H_MATERIALSEXPEND_DETAIL_Money = "MONEY";
    public const string H_MATERIALSEXPEND_DETAIL_ChangeRatio = "CHANGERATIO";
    public const string H_MATERIALSEXPEND_DETAIL_PlCode = "PLCODE";
    public const string H_MATERIALSEXPEND_DETAIL_ETrademark = "ETRADEMARK";
    public const string H_MATERIALSEXPEND_DETAIL_NewBatchserial = "NEWBATCHSERIAL";
    public const string H_MATERIALSEXPEND_DETAIL_BuyMoney = "BUYMONEY";
   
    //新增剂型字段
    public const string H_MATERIALSEXPEND_DETAIL_DosageType = "DosageType";

    //新增出入库标记
    public const string H_MATERIALSEXPEND_DETAIL_RECIPROCITY = "RECIPROCITY";
    public const string H_MATERIALSEXPEND_DETAIL_BARCODE = "BARCODE";

    //库存数量
    public const string H_MATERIALSEXPEND_DETAIL_STORAGEAMOUNT = "STORAGEAMOUNT";

    /// <summary>
    /// Set only by BuildDataTables and left null after deserialization. col and list are scratch
    /// holders for the key step.
    /// </summary>
    private DataTable table;
    private DataColumn col;
    private ArrayList list;

    /// 类InhosMaterialsExpendDetailData 构造函数
    /// EntityData.His.Storeroom
    public InhosMaterialsExpendDetailData()
    {
      // Without this call the DataSet has no tables, and Tables["H_MATERIALSEXPEND_DETAIL"]
      // returns null.
      this.BuildDataTables();
    }

    /// 序列化构造 构造函数 
    /// EntityData.His.Storeroom
    private InhosMaterialsExpendDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Builds the table in one pass: every column, then the two-column key, then registration in
    /// Tables. The key must come after the columns because PrimaryKey accepts only columns already
    /// in the table.
    /// </summary>
    private void BuildDataTables()
    {
      this.table = new DataTable("H_MATERIALSEXPEND_DETAIL");

      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_DETAILACCOUNTID,typeof(string));
      // CANCELMARK is an Int32 key column, so it can never be DBNull in a stored row. The same
      // DETAILACCOUNTID may appear once per distinct CANCELMARK value.
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_CANCELMARK,typeof(Int32));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_DRUGSTOREID,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_DRUGSTORE,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_ENTERHOSOFFICEID,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_CURRENTINHOSMARK,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_ENTERHOSOFFICE,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_INHOSID,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_DIAGNOSEID,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_LEECHDOMDETAILNO,typeof(string));
      // Quantities and prices are Decimal. Assigning text that does not parse as a number, or a
      // value beyond Decimal's range, makes the row setter throw.
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_AMOUNT,typeof(Decimal));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_RETAILPRICE,typeof(Decimal));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_TOTALMONEY,typeof(Decimal));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_WHOLESALEPRICE,typeof(Decimal));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_BUYPRICE,typeof(Decimal));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_OPERATEDATE,typeof(DateTime));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_OPERATORID,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_LeechdomName,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_CURRENCYNAME,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_Specs,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_Pack,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_Unit,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_ProductArea,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_BatchCalculate,typeof(Int32));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_LeaveFactoryDate,typeof(DateTime));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_invalidationDate,typeof(DateTime));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_BATCHSERIAL,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_BatchNo,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_PackAmount,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_Ratio,typeof(Decimal));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_PackRetailPrice,typeof(Decimal));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_Money,typeof(Decimal));
      // PAYMENT has no constant and is reached only through the literal "PAYMENT" or its ordinal.
      this.table.Columns.Add("PAYMENT",typeof(Decimal));
      // CHANGERATIO is Int32, so a fractional value is converted on assignment. For example, 2.5m
      // is stored as 2 because the conversion rounds half to even.
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_ChangeRatio,typeof(Int32));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_PlCode,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_ETrademark,typeof(string));
      // NEWBATCHSERIAL is bool. Text "true" or "false" converts on assignment, while other text
      // makes the setter throw.
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_NewBatchserial,typeof(bool));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_BuyMoney,typeof(Decimal));
      // The column name is the literal "DOSAGETYPE", while the DosageType constant is
      // "DosageType". Name lookup in DataColumnCollection falls back to a case-insensitive match,
      // so indexing with the constant still reaches this column.
      this.table.Columns.Add("DOSAGETYPE",typeof(string));
      //新增出入库标记
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_RECIPROCITY,typeof(string));
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_BARCODE,typeof(string));

      // STORAGEAMOUNT is stored as text, so a sort or Select comparison on it works on strings,
      // e.g. "10" orders before "9".
      this.table.Columns.Add(H_MATERIALSEXPEND_DETAIL_STORAGEAMOUNT,typeof(string));

      //构建住院物资消耗明细主键
      this.list = new ArrayList();

      // The key order is DETAILACCOUNTID then CANCELMARK. Rows.Find(new object[] { id, 0 }) and
      // Rows.Find(new object[] { id, 1 }) can therefore return two different rows for the same id.
      this.col = this.table.Columns[H_MATERIALSEXPEND_DETAIL_DETAILACCOUNTID];
      this.list.Add(this.col);
      this.col = this.table.Columns[H_MATERIALSEXPEND_DETAIL_CANCELMARK];
      this.list.Add(this.col);

      // Setting the key adds a unique constraint over the pair and makes both columns reject
      // DBNull, so a later row with a duplicate pair throws on add.
      this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));

      // Registration gives the table its lookup name. Tables["H_MATERIALSEXPEND_DETAIL"] is the
      // way back to it, including after deserialization, when the table field is unset.
      this.Tables.Add(this.table);
    }
  }
}
