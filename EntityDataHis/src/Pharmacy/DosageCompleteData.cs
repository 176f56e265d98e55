/*
 * Defines an empty P_DOSAGECOMPLETE table of seven columns, all text except the DateTime
 * OPERATETIME. It is built by the public constructor and restored by the DataSet base when
 * deserialized.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the P_DOSAGECOMPLETE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class DosageCompleteData : DataSet
	{
		#region P_DOSAGECOMPLETE
		public const string P_DOSAGECOMPLETE_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string P_DOSAGECOMPLETE_PHARMACYID = "PHARMACYID";
		public const string P_DOSAGECOMPLETE_WINDOWID = "WINDOWID";
		public const string P_DOSAGECOMPLETE_DOSAGESTATE = "DOSAGESTATE";
		public const string P_DOSAGECOMPLETE_OPERATORID = "OPERATORID";
		public const string P_DOSAGECOMPLETE_OPERATETIME = "OPERATETIME";
		/// <summary>
		/// PHARMARYWINDOWID is a separate column from WINDOWID. Both are text, and the table keeps
		/// them independent.
		/// </summary>
		public const string P_DOSAGECOMPLETE_PHARMARYWINDOWID = "PHARMARYWINDOWID";
		#endregion

		DataTable table = null;

		public DosageCompleteData()
		{
			BuildDataTables();
		}

		protected DosageCompleteData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("P_DOSAGECOMPLETE");
			table.Columns.Add(P_DOSAGECOMPLETE_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(P_DOSAGECOMPLETE_PHARMACYID, typeof(string));
			table.Columns.Add(P_DOSAGECOMPLETE_WINDOWID, typeof(string));
			// DOSAGESTATE is text, so a state set as the number 1 is stored as "1" and comparisons
			// are made on strings.
			table.Columns.Add(P_DOSAGECOMPLETE_DOSAGESTATE, typeof(string));
			table.Columns.Add(P_DOSAGECOMPLETE_OPERATORID, typeof(string));
			table.Columns.Add(P_DOSAGECOMPLETE_OPERATETIME, typeof(DateTime));
			table.Columns.Add(P_DOSAGECOMPLETE_PHARMARYWINDOWID, typeof(string));
			// After this call the set holds one table, reached as Tables[0].
			Tables.Add(table);
		}
	}
}
