/*
 * Models one in-memory table of operator invoice ranges as a DataSet subclass, with public
 * constants carrying the column names. The public constructor runs BuildDataTables, which adds
 * seven typed columns, sets a three-column primary key and registers the table, so a new instance
 * holds exactly one empty table. The serialization constructor instead lets the base DataSet
 * rebuild its tables from the stream.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{
  [Serializable]
  [DesignerCategory("Code")]
  public class OperatorInvoiceData : DataSet
  {
    #region 操作员票据申请表(T_OPERATOR_INVOICE)
    public const String T_OPERATOR_INVOICE_INVOICETYPE = "INVOICETYPE";//票据类型（挂号发票、住院收据、门诊处方）
    public const String T_OPERATOR_INVOICE_STARTNUMBER = "STARTNUMBER";//起始号
    public const String T_OPERATOR_INVOICE_ENDNUMBER = "ENDNUMBER";//终止号
    public const String T_OPERATOR_INVOICE_CURRNUMBER = "CURRNUMBER";//当前号
    public const String T_OPERATOR_INVOICE_OPERATORID = "OPERATORID";//操作员编号
    public const String T_OPERATOR_INVOICE_ID = "ID";
    public const String T_OPERATOR_INVOICE_SURPLUSNUMBER = "SURPLUSNUMBER";//剩余量
    /// <summary>
    /// Equals the literal passed to the DataTable in BuildDataTables, so Tables[_TABLE_NAME] finds
    /// the table built there.
    /// </summary>
    public const String _TABLE_NAME = "T_OPERATOR_INVOICE";
    #endregion

    private DataTable table;
    private DataColumn col;
    private ArrayList list;

    /// <summary>
    /// Skips BuildDataTables, so the table, col and list fields stay unassigned on this path.
    /// </summary>
    private OperatorInvoiceData(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    public OperatorInvoiceData()
    {
      BuildDataTables();
    }

    private void BuildDataTables()
    {
      this.table = new DataTable("T_OPERATOR_INVOICE");
      this.table.Columns.Add(OperatorInvoiceData.T_OPERATOR_INVOICE_INVOICETYPE, typeof(String));
      // The range numbers are stored as text, so comparisons and sorts go by characters: "9"
      // orders after "10".
      this.table.Columns.Add(OperatorInvoiceData.T_OPERATOR_INVOICE_STARTNUMBER, typeof(String));
      this.table.Columns.Add(OperatorInvoiceData.T_OPERATOR_INVOICE_ENDNUMBER, typeof(String));
      this.table.Columns.Add(OperatorInvoiceData.T_OPERATOR_INVOICE_CURRNUMBER, typeof(String));
      this.table.Columns.Add(OperatorInvoiceData.T_OPERATOR_INVOICE_OPERATORID, typeof(String));
      this.table.Columns.Add(OperatorInvoiceData.T_OPERATOR_INVOICE_ID, typeof(Decimal));
      this.table.Columns.Add(OperatorInvoiceData.T_OPERATOR_INVOICE_SURPLUSNUMBER, typeof(String));
      this.list = new ArrayList();
      this.col = this.table.Columns[OperatorInvoiceData.T_OPERATOR_INVOICE_INVOICETYPE];
      this.list.Add(this.col);
      this.col = this.table.Columns[OperatorInvoiceData.T_OPERATOR_INVOICE_OPERATORID];
      this.list.Add(this.col);
      // Key order is INVOICETYPE, OPERATORID, ID, which is the order Rows.Find expects its values
      // in.
      this.col = this.table.Columns[OperatorInvoiceData.T_OPERATOR_INVOICE_ID];
      this.list.Add(this.col);
      this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
      this.Tables.Add(this.table);
    }
  }
}
