using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// Typed DataSet for the T_DRUGSTORELEECHDOMACCOUNT table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class DrugstoreLeechdomAccountData : DataSet
	{
		#region T_DRUGSTORELEECHDOMACCOUNT
		public const string T_DRUGSTORELEECHDOMACCOUNT_ACCOUNTID = "ACCOUNTID";
		public const string T_DRUGSTORELEECHDOMACCOUNT_VOUCHERNO = "VOUCHERNO";
		public const string T_DRUGSTORELEECHDOMACCOUNT_SUPPLIERSID = "SUPPLIERSID";
		public const string T_DRUGSTORELEECHDOMACCOUNT_DRUGETYPE = "DRUGETYPE";
		public const string T_DRUGSTORELEECHDOMACCOUNT_DRUGSTOREID = "DRUGSTOREID";
		public const string T_DRUGSTORELEECHDOMACCOUNT_STARTTIME = "STARTTIME";
		public const string T_DRUGSTORELEECHDOMACCOUNT_ENDTIME = "ENDTIME";
		public const string T_DRUGSTORELEECHDOMACCOUNT_SUMMARY = "SUMMARY";
		public const string T_DRUGSTORELEECHDOMACCOUNT_BORROWMONEY = "BORROWMONEY";
		public const string T_DRUGSTORELEECHDOMACCOUNT_LEADMONEY = "LEADMONEY";
		public const string T_DRUGSTORELEECHDOMACCOUNT_BORROWING = "BORROWING";
		public const string T_DRUGSTORELEECHDOMACCOUNT_BALANCEMONEY = "BALANCEMONEY";
		public const string T_DRUGSTORELEECHDOMACCOUNT_OPERATEDYEAR = "OPERATEDYEAR";
		public const string T_DRUGSTORELEECHDOMACCOUNT_PAYMENTDATE = "PAYMENTDATE";
		public const string T_DRUGSTORELEECHDOMACCOUNT_OPERATORID = "OPERATORID";
		#endregion

		DataTable table = null;

		public DrugstoreLeechdomAccountData()
		{
			BuildDataTables();
		}

		protected DrugstoreLeechdomAccountData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_DRUGSTORELEECHDOMACCOUNT");
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_ACCOUNTID, typeof(string));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_VOUCHERNO, typeof(int));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_SUPPLIERSID, typeof(string));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_DRUGETYPE, typeof(string));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_DRUGSTOREID, typeof(string));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_STARTTIME, typeof(DateTime));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_ENDTIME, typeof(DateTime));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_SUMMARY, typeof(string));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_BORROWMONEY, typeof(decimal));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_LEADMONEY, typeof(decimal));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_BORROWING, typeof(string));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_BALANCEMONEY, typeof(decimal));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_OPERATEDYEAR, typeof(string));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_PAYMENTDATE, typeof(DateTime));
			table.Columns.Add(T_DRUGSTORELEECHDOMACCOUNT_OPERATORID, typeof(string));
			Tables.Add(table);
		}
	}
}
