/*
 * Holds cost totals in one H_COSTTOTAL table built by the constructor: three Decimal amount
 * columns, a text INHOSID, an int INHOSTIMES and a text MEDICINECODE, keyed on INHOSID plus
 * INHOSTIMES.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Inpatient
{
  [Serializable]
  [DesignerCategory("Code")]
  public class CostTotalData : DataSet
  {
    #region 病人汇总费用(H_COSTTOTAL)
    public const String H_COSTTOTAL_ACCOUNTPAY = "ACCOUNTPAY";//账户金额支付
    public const String H_COSTTOTAL_ALLPAY = "ALLPAY";//总额
    public const String H_COSTTOTAL_CASHPAY = "CASHPAY";//现金支付
    public const String H_COSTTOTAL_INHOSID = "INHOSID";//住院号
    public const String H_COSTTOTAL_INHOSTIMES = "INHOSTIMES";//住院次数1
    public const String H_COSTTOTAL_MEDICINECODE = "MEDICINECODE";//药品性质 例如001'001|002'001|001'002
    #endregion

    private DataTable table;
    private DataColumn col;
    private ArrayList list;

    /// <summary>
    /// Tables are restored by the base DataSet; BuildDataTables is skipped.
    /// </summary>
    private CostTotalData(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public CostTotalData()
    {
      BuildDataTables();
    }

    private void BuildDataTables()
    {
      this.table = new DataTable("H_COSTTOTAL");
      // The three amount columns are independent Decimal values; nothing here checks that they add
      // up.
      this.table.Columns.Add(CostTotalData.H_COSTTOTAL_ACCOUNTPAY, typeof(Decimal));
      this.table.Columns.Add(CostTotalData.H_COSTTOTAL_ALLPAY, typeof(Decimal));
      this.table.Columns.Add(CostTotalData.H_COSTTOTAL_CASHPAY, typeof(Decimal));
      this.table.Columns.Add(CostTotalData.H_COSTTOTAL_INHOSID, typeof(String));
      this.table.Columns.Add(CostTotalData.H_COSTTOTAL_INHOSTIMES, typeof(int));
      this.table.Columns.Add(CostTotalData.H_COSTTOTAL_MEDICINECODE, typeof(String));
      this.list = new ArrayList();
      // The composite key allows one row per INHOSID and INHOSTIMES pair: ("A", 1) and ("A", 2)
      // coexist, a second ("A", 1) throws ConstraintException, and Rows.Find takes the values in
      // that order.
      this.col = this.table.Columns[CostTotalData.H_COSTTOTAL_INHOSID];
      this.list.Add(this.col);
      this.col = this.table.Columns[CostTotalData.H_COSTTOTAL_INHOSTIMES];
      this.list.Add(this.col);
      this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
      this.Tables.Add(this.table);
    }
  }
}
