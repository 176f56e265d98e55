using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the P_DOSAGE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class DosageData : DataSet
	{
		#region P_DOSAGE
		public const string P_DOSAGE_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string P_DOSAGE_PHARMACYID = "PHARMACYID";
		public const string P_DOSAGE_WINDOWID = "WINDOWID";
		public const string P_DOSAGE_DOSAGESTATE = "DOSAGESTATE";
		public const string P_DOSAGE_OPERATORID = "OPERATORID";
		public const string P_DOSAGE_OPERATETIME = "OPERATETIME";
		public const string P_DOSAGE_PRINTSTATE = "PRINTSTATE";
		/// <summary>
		/// DosageDAO does not write it; DetailAccountRules keeps here the pharmacy window that it writes back
		/// to the charge rows.
		/// </summary>
		public const string P_DOSAGE_PHARMARYWINDOWID = "PHARMARYWINDOWID";
		#endregion

		DataTable table = null;

		public DosageData()
		{
			BuildDataTables();
		}

		protected DosageData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("P_DOSAGE");
			table.Columns.Add(P_DOSAGE_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(P_DOSAGE_PHARMACYID, typeof(string));
			table.Columns.Add(P_DOSAGE_WINDOWID, typeof(string));
			table.Columns.Add(P_DOSAGE_DOSAGESTATE, typeof(string));
			table.Columns.Add(P_DOSAGE_OPERATORID, typeof(string));
			table.Columns.Add(P_DOSAGE_OPERATETIME, typeof(DateTime));
			table.Columns.Add(P_DOSAGE_PRINTSTATE, typeof(string));
			table.Columns.Add(P_DOSAGE_PHARMARYWINDOWID, typeof(string));
			Tables.Add(table);
		}
	}
}
