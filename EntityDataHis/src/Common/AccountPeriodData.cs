/*
 * Builds a serializable DataSet with one empty table, T_ACCOUNTANT_PERIOD, holding a string PERIOD
 * and two DateTime columns, STARTTIME and ENDTIME, keyed on PERIOD. The public constructor builds
 * it through BuildDataTables, and the private one serves deserialization.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace EntityData.His.Common
{
	#region DataSet
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class AccountPeriodData : DataSet
	{
		#region Constant

		public const string T_ACCOUNTANT_PERIOD_PERIOD = "PERIOD";
		public const string T_ACCOUNTANT_PERIOD_STARTTIME = "STARTTIME";
		public const string T_ACCOUNTANT_PERIOD_ENDTIME = "ENDTIME";

		#endregion

		#region Variable

		private DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		#endregion

		#region Contructor

		private AccountPeriodData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public AccountPeriodData()
		{
			this.BuildDataTables();
		}

		#endregion

		#region Function

		/// <summary>
		/// Build Tables.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("T_ACCOUNTANT_PERIOD");
			table.Columns.Add(AccountPeriodData.T_ACCOUNTANT_PERIOD_PERIOD, typeof(System.String));
			table.Columns.Add(AccountPeriodData.T_ACCOUNTANT_PERIOD_STARTTIME, typeof(System.DateTime));
			// No constraint ties ENDTIME to STARTTIME, so a row whose end comes before its start
			// is accepted.
			table.Columns.Add(AccountPeriodData.T_ACCOUNTANT_PERIOD_ENDTIME, typeof(System.DateTime)); 

			list = new ArrayList();
			col = table.Columns[AccountPeriodData.T_ACCOUNTANT_PERIOD_PERIOD];
			list.Add( col );

			// PERIOD alone is the key, so each period value may occur on only one row and may
			// never be DBNull.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			this.Tables.Add(table);

		}

		#endregion

	}
	#endregion

}
