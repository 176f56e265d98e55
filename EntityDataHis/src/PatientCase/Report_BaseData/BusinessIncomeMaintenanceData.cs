/*
 * Defines an empty R_BUSINESSINCOMEMAINTENANCE table of three text columns, built by the public
 * constructor. Deserialized instances get their tables from the DataSet base instead.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// Typed DataSet for the R_BUSINESSINCOMEMAINTENANCE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class BusinessIncomeMaintenanceData : DataSet
	{
		#region R_BUSINESSINCOMEMAINTENANCE
		public const string R_BUSINESSINCOMEMAINTENANCE_FIRSTPAGECHARGEITEM = "FIRSTPAGECHARGEITEM";
		/// <summary>
		/// FORMULAR and FORMULAR_CH are separate columns. The table stores both as plain text and
		/// evaluates neither.
		/// </summary>
		public const string R_BUSINESSINCOMEMAINTENANCE_FORMULAR = "FORMULAR";
		public const string R_BUSINESSINCOMEMAINTENANCE_FORMULAR_CH = "FORMULAR_CH";
		#endregion

		DataTable table = null;

		public BusinessIncomeMaintenanceData()
		{
			BuildDataTables();
		}

		protected BusinessIncomeMaintenanceData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// The set ends up with one table, whose column ordinals run from 0 to 2 in Add order.
			table = new DataTable("R_BUSINESSINCOMEMAINTENANCE");
			table.Columns.Add(R_BUSINESSINCOMEMAINTENANCE_FIRSTPAGECHARGEITEM, typeof(string));
			table.Columns.Add(R_BUSINESSINCOMEMAINTENANCE_FORMULAR, typeof(string));
			table.Columns.Add(R_BUSINESSINCOMEMAINTENANCE_FORMULAR_CH, typeof(string));
			Tables.Add(table);
		}
	}
}
