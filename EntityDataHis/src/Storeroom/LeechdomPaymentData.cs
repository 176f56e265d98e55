/*
 * Builds a DataSet with one table, T_LEECHDOM_PAYMENT, keyed on the integer PAYMENTID, so each
 * payment row is identified by that number alone. The public constructor builds the columns and
 * key and then adds the table. The serialization constructor lets the DataSet base restore the
 * table from the stream. The constants give the stored column names, which are upper case even
 * where the constant names mix case.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.ComponentModel;

namespace EntityData.His.Storeroom {
#region LeechdomPaymentData
[Serializable]
[DesignerCategory("Code")]
public class LeechdomPaymentData : DataSet  {
	public const string T_LEECHDOM_PAYMENT_PayMentID = "PAYMENTID";
	public const string T_LEECHDOM_PAYMENT_COPEID = "COPEID";
	public const string T_LEECHDOM_PAYMENT_BillNo = "BILLNO";
	public const string T_LEECHDOM_PAYMENT_StockUnitID = "STOCKUNITID";
	public const string T_LEECHDOM_PAYMENT_UnitName = "UNITNAME";
	public const string T_LEECHDOM_PAYMENT_Money = "MONEY";
	public const string T_LEECHDOM_PAYMENT_BlanceMode = "BLANCEMODE";
	public const string T_LEECHDOM_PAYMENT_Summary = "SUMMARY";
	public const string T_LEECHDOM_PAYMENT_TableMakerID = "TABLEMAKERID";
	public const string T_LEECHDOM_PAYMENT_TableMakerTime = "TABLEMAKERTIME";
	public const string T_LEECHDOM_PAYMENT_AuditingPersonID = "AUDITINGPERSONID";
	public const string T_LEECHDOM_PAYMENT_AuditingTime = "AUDITINGTIME";
	public const string T_LEECHDOM_PAYMENT_PayMentState = "PAYMENTSTATE";

	/// <summary>
	/// Scratch references for BuildDataTables only. They stay null in a deserialized copy.
	/// </summary>
	private DataTable table;
	private DataColumn col;
	private ArrayList list;

	private LeechdomPaymentData(SerializationInfo info, StreamingContext context) : base(info ,context) {		
	}
	public LeechdomPaymentData () {
		BuildDataTables();
	}

	#region private void BuildDataTables() 建立数据表。
	private void BuildDataTables ()	{
		#region T_LEECHDOM_PAYMENT
		table = new DataTable("T_LEECHDOM_PAYMENT");
			table.Columns.Add(T_LEECHDOM_PAYMENT_PayMentID,typeof(int)); // 付款请求单流水号
			table.Columns.Add(T_LEECHDOM_PAYMENT_COPEID,typeof(int)); // 供应ID
			table.Columns.Add(T_LEECHDOM_PAYMENT_BillNo,typeof(string)); // 单号
			table.Columns.Add(T_LEECHDOM_PAYMENT_StockUnitID,typeof(string)); // 科室ID
			table.Columns.Add(T_LEECHDOM_PAYMENT_UnitName,typeof(string)); // 科室名称
			// MONEY is decimal, so amounts keep exact decimal digits. BILLNO above is text and is
			// not part of the key.
			table.Columns.Add(T_LEECHDOM_PAYMENT_Money,typeof(decimal)); // 金额
			table.Columns.Add(T_LEECHDOM_PAYMENT_BlanceMode,typeof(string)); // 结算方式
			table.Columns.Add(T_LEECHDOM_PAYMENT_Summary,typeof(string)); // 摘要
			table.Columns.Add(T_LEECHDOM_PAYMENT_TableMakerID,typeof(string)); // 制单人
			table.Columns.Add(T_LEECHDOM_PAYMENT_TableMakerTime,typeof(DateTime)); // 制单时间
			table.Columns.Add(T_LEECHDOM_PAYMENT_AuditingPersonID,typeof(string)); // 审核人ID
			table.Columns.Add(T_LEECHDOM_PAYMENT_AuditingTime,typeof(DateTime)); // 审核时间
			table.Columns.Add(T_LEECHDOM_PAYMENT_PayMentState,typeof(int)); // 付款状态

		list = new ArrayList();
		col = table.Columns[T_LEECHDOM_PAYMENT_PayMentID];
		list.Add(col);
		
		// PAYMENTID becomes unique and non-null, so a row must be given its number before it is
		// added. Rows.Find(paymentId) retrieves it, while BILLNO values may repeat across rows.
		table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
		
		this.Tables.Add(table);
		#endregion
	}
	#endregion
}
#endregion
}
