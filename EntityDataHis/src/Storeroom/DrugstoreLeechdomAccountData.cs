/*
 * Builds a DataSet with one ledger table, T_DRUGSTORELEECHDOMACCOUNT, of fifteen typed columns
 * keyed by ACCOUNTID. The constants are the column names. The public constructor builds the table
 * and key; the private serialization constructor lets the DataSet base restore them. Amounts are
 * decimal, the voucher number is int and the three time columns are DateTime.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// 药房药库对账表(T_DRUGSTORELEECHDOMACCOUNT)
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class DrugstoreLeechdomAccountData:DataSet
	{
		public const string T_DRUGSTORELEECHDOMACCOUNT_ACCOUNTID="ACCOUNTID";
		public const string T_DRUGSTORELEECHDOMACCOUNT_VOUCHERNO="VOUCHERNO";
		public const string T_DRUGSTORELEECHDOMACCOUNT_SUPPLIERSID="SUPPLIERSID";
		public const string T_DRUGSTORELEECHDOMACCOUNT_DRUGETYPE="DRUGETYPE";
		public const string T_DRUGSTORELEECHDOMACCOUNT_DRUGSTOREID="DRUGSTOREID";
		public const string T_DRUGSTORELEECHDOMACCOUNT_STARTTIME="STARTTIME";
		public const string T_DRUGSTORELEECHDOMACCOUNT_ENDTIME="ENDTIME";
		public const string T_DRUGSTORELEECHDOMACCOUNT_SUMMARY="SUMMARY";
		public const string T_DRUGSTORELEECHDOMACCOUNT_BORROWMONEY="BORROWMONEY";
		public const string T_DRUGSTORELEECHDOMACCOUNT_LEADMONEY="LEADMONEY";
		public const string T_DRUGSTORELEECHDOMACCOUNT_BORROWING="BORROWING";
		public const string T_DRUGSTORELEECHDOMACCOUNT_BALANCEMONEY="BALANCEMONEY";
		public const string T_DRUGSTORELEECHDOMACCOUNT_OPERATEDYEAR="OPERATEDYEAR";
		public const string T_DRUGSTORELEECHDOMACCOUNT_PAYMENTDATE="PAYMENTDATE";
		public const string T_DRUGSTORELEECHDOMACCOUNT_OPERATORID="OPERATORID";

		/// <summary>
		/// table, col and list are working fields used only while BuildDataTables runs.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		public DrugstoreLeechdomAccountData():base()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Used by deserialization; the table and its key are restored from the stream rather than
		/// rebuilt.
		/// </summary>
		private DrugstoreLeechdomAccountData(SerializationInfo info, StreamingContext context): base(info, context)
		{}

		/// <summary>
		/// 构造数据集药房药库对账表
		/// </summary>
		private void BuildDataTables()
		{
			table=new DataTable("T_DRUGSTORELEECHDOMACCOUNT");

			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_ACCOUNTID, typeof(string));//帐目编号
			// VOUCHERNO is an int, so only whole numbers are accepted, unlike the text ACCOUNTID
			// key.
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_VOUCHERNO, typeof(int));//凭证号
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_SUPPLIERSID, typeof(string));//供应商
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_DRUGETYPE, typeof(string));//药品类型
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_DRUGSTOREID, typeof(string));//药库
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_STARTTIME, typeof(DateTime));//开始时间
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_ENDTIME, typeof(DateTime));//结束时间
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_SUMMARY, typeof(string));//摘要
			// BORROWMONEY and LEADMONEY are separate decimal columns, so one row can carry both a
			// debit and a credit amount.
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_BORROWMONEY, typeof(decimal));//借方金额
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_LEADMONEY, typeof(decimal));//贷方金额
			// BORROWING is free text; nothing here restricts it to particular values.
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_BORROWING, typeof(string));//借或贷
			// BALANCEMONEY is stored as given. Nothing here computes it from BORROWMONEY and
			// LEADMONEY.
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_BALANCEMONEY, typeof(decimal));//余额
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_OPERATEDYEAR, typeof(string));//会计年度
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_PAYMENTDATE, typeof(DateTime));//记账日期
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_OPERATORID, typeof(string));//操作员

			// ACCOUNTID alone is the key. Two rows with the same ACCOUNTID throw
			// ConstraintException, the column rejects null, and Rows.Find takes a single account
			// id.
			list=new ArrayList();
			col=table.Columns[T_DRUGSTORELEECHDOMACCOUNT_ACCOUNTID];
			list.Add(col);
			table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));

			// The table is added under its own name, so Tables["T_DRUGSTORELEECHDOMACCOUNT"]
			// returns it.
			this.Tables.Add(table);
		}
	}
}
