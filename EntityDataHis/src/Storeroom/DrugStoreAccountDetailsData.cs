/*
 * Builds a DataSet with one table, T_DRUGSTOREACCOUNTDETAILS, whose twenty-five columns are named
 * by the public constants and typed in BuildDataTables. Rows are keyed by the integer DETAILID
 * alone. The public constructor builds the empty schema for callers to fill. The serialization
 * constructor takes schema and rows from the stream instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Storeroom
{
  /// 类DrugStoreAccountDetailsData 药库核算明细
  /// EntityData.His.Storeroom
  [Serializable]
  [DesignerCategoryAttribute("Code")]
  public class DrugStoreAccountDetailsData : DataSet 
  {
    // T_DRUGSTOREACCOUNTDETAILS 药库核算明细
    public const string T_DRUGSTOREACCOUNTDETAILS_DETAILID = "DETAILID";
    public const string T_DRUGSTOREACCOUNTDETAILS_DRUGETYPE = "DRUGETYPE";
    public const string T_DRUGSTOREACCOUNTDETAILS_VOUCHERTYPE = "VOUCHERTYPE";
    public const string T_DRUGSTOREACCOUNTDETAILS_SUPPLIERSID = "SUPPLIERSID";
    public const string T_DRUGSTOREACCOUNTDETAILS_FORMULATION = "FORMULATION";
    public const string T_DRUGSTOREACCOUNTDETAILS_OFFICEID = "OFFICEID";
    public const string T_DRUGSTOREACCOUNTDETAILS_STARTTIME = "STARTTIME";
    public const string T_DRUGSTOREACCOUNTDETAILS_LEADDETAILSUBJECT = "LEADDETAILSUBJECT";
    public const string T_DRUGSTOREACCOUNTDETAILS_ENDTIME = "ENDTIME";
    public const string T_DRUGSTOREACCOUNTDETAILS_VOUCHERNO = "VOUCHERNO";
    public const string T_DRUGSTOREACCOUNTDETAILS_ABSTRACT = "ABSTRACT";
    public const string T_DRUGSTOREACCOUNTDETAILS_BORROWMONEY = "BORROWMONEY";
    public const string T_DRUGSTOREACCOUNTDETAILS_LEADMONEY = "LEADMONEY";
    public const string T_DRUGSTOREACCOUNTDETAILS_BUYMONEY = "BUYMONEY";
    public const string T_DRUGSTOREACCOUNTDETAILS_WHOLESALEMONEY = "WHOLESALEMONEY";
    public const string T_DRUGSTOREACCOUNTDETAILS_BORROWING = "BORROWING";
    public const string T_DRUGSTOREACCOUNTDETAILS_OPERATEDYEAR = "OPERATEDYEAR";
    public const string T_DRUGSTOREACCOUNTDETAILS_ACCOUNTINGTIME = "ACCOUNTINGTIME";
    public const string T_DRUGSTOREACCOUNTDETAILS_OPERATORID = "OPERATORID";
    public const string T_DRUGSTOREACCOUNTDETAILS_BORROWDETAILSUBJECT = "BORROWDETAILSUBJECT";
    public const string T_DRUGSTOREACCOUNTDETAILS_DRUGSTOREID = "DRUGSTOREID";
    public const string T_DRUGSTOREACCOUNTDETAILS_DRUGSTORE = "DRUGSTORE";
    public const string T_DRUGSTOREACCOUNTDETAILS_OFFICE = "OFFICE";
    public const string T_DRUGSTOREACCOUNTDETAILS_OFFICETYPE = "OFFICETYPE";
    public const string T_DRUGSTOREACCOUNTDETAILS_DRUGSTORETYPE = "DRUGSTORETYPE";
    

    /// <summary>
    /// Set only by BuildDataTables. col and list are scratch holders for the primary-key step and
    /// serve no role once construction ends.
    /// </summary>
    private DataTable table;
    private DataColumn col;
    private ArrayList list;

    /// 序列化构造 构造函数 
    /// EntityData.His.Storeroom
    private DrugStoreAccountDetailsData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// 类DrugStoreAccountDetailsData 构造函数
    /// EntityData.His.Storeroom
    public DrugStoreAccountDetailsData()
    {
      // Without this call the DataSet has no tables, and Tables["T_DRUGSTOREACCOUNTDETAILS"]
      // returns null.
      this.BuildDataTables();
    }

    /// <summary>
    /// Builds the table in one pass: columns first, then the key, then registration in Tables. The
    /// key is set after every Columns.Add because a key column must already belong to the table
    /// when PrimaryKey is assigned.
    /// </summary>
    private void BuildDataTables()
    {
      this.table = new DataTable("T_DRUGSTOREACCOUNTDETAILS");

      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_DETAILID,typeof(int));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_DRUGETYPE,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_VOUCHERTYPE,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_SUPPLIERSID,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_FORMULATION,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_OFFICEID,typeof(string));
      // STARTTIME, ENDTIME and ACCOUNTINGTIME are DateTime columns outside the key, so they accept
      // DBNull and a row may leave any of them unset.
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_STARTTIME,typeof(DateTime));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_LEADDETAILSUBJECT,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_ENDTIME,typeof(DateTime));
      // VOUCHERNO is an int with no uniqueness rule, so several rows may share one voucher number
      // while each keeps its own DETAILID.
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_VOUCHERNO,typeof(int));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_ABSTRACT,typeof(string));
      // The four money columns are decimal, so sums such as 0.1m + 0.2m come out exactly 0.3m when
      // rows are added up.
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_BORROWMONEY,typeof(decimal));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_LEADMONEY,typeof(decimal));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_BUYMONEY,typeof(decimal));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_WHOLESALEMONEY,typeof(decimal));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_BORROWING,typeof(string));
      // OPERATEDYEAR is stored as text, so a Select filter on it must quote the value and compares
      // it as a string.
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_OPERATEDYEAR,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_ACCOUNTINGTIME,typeof(DateTime));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_OPERATORID,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_BORROWDETAILSUBJECT,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_DRUGSTOREID,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_DRUGSTORE,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_OFFICE,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_OFFICETYPE,typeof(string));
      this.table.Columns.Add(T_DRUGSTOREACCOUNTDETAILS_DRUGSTORETYPE,typeof(string));


      //构建药库核算明细主键
      this.list = new ArrayList();
      // DETAILID alone forms the key. A row without it (DBNull) or with a DETAILID already present
      // throws on add, and Rows.Find(5) returns the row with DETAILID 5 or null.
      this.col = this.table.Columns[T_DRUGSTOREACCOUNTDETAILS_DETAILID];

      this.list.Add(this.col);

      this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));

      // Registering the table last makes it reachable as Tables["T_DRUGSTOREACCOUNTDETAILS"]. A
      // second table of that name in this DataSet would throw.
      this.Tables.Add(this.table);
    }
  }
}
