/*
 * Defines an empty P_CLINICPHARMACYDAYSALESTAT table of twelve columns: text identifiers, two
 * DateTime columns, an int SUMMARK and five money-named columns held as text. The public
 * constructor builds it. The serialization constructor defers to the DataSet base and leaves the
 * table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the P_CLINICPHARMACYDAYSALESTAT table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ClinicPharmacyDaySaleStatData : DataSet
	{
		#region P_CLINICPHARMACYDAYSALESTAT
		/// <summary>
		/// ID is a text column, and the table sets no primary key, so duplicate ID values are
		/// accepted.
		/// </summary>
		public const string P_CLINICPHARMACYDAYSALESTAT_ID = "ID";
		public const string P_CLINICPHARMACYDAYSALESTAT_PHARMACYID = "PHARMACYID";
		public const string P_CLINICPHARMACYDAYSALESTAT_OPERATORID = "OPERATORID";
		public const string P_CLINICPHARMACYDAYSALESTAT_OPERATEDATE = "OPERATEDATE";
		public const string P_CLINICPHARMACYDAYSALESTAT_CLINICOPERATORID = "CLINICOPERATORID";
		public const string P_CLINICPHARMACYDAYSALESTAT_CLINICOPERATEDATE = "CLINICOPERATEDATE";
		public const string P_CLINICPHARMACYDAYSALESTAT_SUMMARK = "SUMMARK";
		public const string P_CLINICPHARMACYDAYSALESTAT_XCYMONEY = "XCYMONEY";
		public const string P_CLINICPHARMACYDAYSALESTAT_ZCYMONEY = "ZCYMONEY";
		public const string P_CLINICPHARMACYDAYSALESTAT_YBMONEY = "YBMONEY";
		public const string P_CLINICPHARMACYDAYSALESTAT_TYWTFMONEY = "TYWTFMONEY";
		public const string P_CLINICPHARMACYDAYSALESTAT_WFYTFMONEY = "WFYTFMONEY";
		#endregion

		DataTable table = null;

		public ClinicPharmacyDaySaleStatData()
		{
			BuildDataTables();
		}

		protected ClinicPharmacyDaySaleStatData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("P_CLINICPHARMACYDAYSALESTAT");
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_ID, typeof(string));
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_PHARMACYID, typeof(string));
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_OPERATORID, typeof(string));
			// OPERATEDATE and CLINICOPERATEDATE are independent DateTime columns, and nothing in
			// the table ties one to the other.
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_CLINICOPERATORID, typeof(string));
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_CLINICOPERATEDATE, typeof(DateTime));
			// SUMMARK is int, so a decimal 1.5 set into it is rounded to even and stored as 2.
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_SUMMARK, typeof(int));
			// XCYMONEY through WFYTFMONEY are typed string. They keep whatever text is written,
			// such as "12.00", so summing them needs parsing first.
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_XCYMONEY, typeof(string));
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_ZCYMONEY, typeof(string));
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_YBMONEY, typeof(string));
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_TYWTFMONEY, typeof(string));
			table.Columns.Add(P_CLINICPHARMACYDAYSALESTAT_WFYTFMONEY, typeof(string));
			Tables.Add(table);
		}
	}
}
