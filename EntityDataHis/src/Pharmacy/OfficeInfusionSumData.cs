/*
 * Builds a DataSet with one table, P_OFFICEINFUSIONSUM, of six columns: three DateTime columns and
 * three text columns. The constructor path and the serialization path match the other typed
 * DataSets in this namespace.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the P_OFFICEINFUSIONSUM table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OfficeInfusionSumData : DataSet
	{
		#region P_OFFICEINFUSIONSUM
		public const string P_OFFICEINFUSIONSUM_OFFICEID = "OFFICEID";
		public const string P_OFFICEINFUSIONSUM_OPERATORID = "OPERATORID";
		public const string P_OFFICEINFUSIONSUM_OPERATEDATE = "OPERATEDATE";
		public const string P_OFFICEINFUSIONSUM_STARTTIME = "STARTTIME";
		public const string P_OFFICEINFUSIONSUM_ENDTIME = "ENDTIME";
		public const string P_OFFICEINFUSIONSUM_SUMSTATE = "SUMSTATE";
		#endregion

		/// <summary>
		/// Only the public constructor fills this; it is null after deserialization.
		/// </summary>
		DataTable table = null;

		public OfficeInfusionSumData()
		{
			BuildDataTables();
		}

		protected OfficeInfusionSumData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("P_OFFICEINFUSIONSUM");
			table.Columns.Add(P_OFFICEINFUSIONSUM_OFFICEID, typeof(string));
			table.Columns.Add(P_OFFICEINFUSIONSUM_OPERATORID, typeof(string));
			table.Columns.Add(P_OFFICEINFUSIONSUM_OPERATEDATE, typeof(DateTime));
			// STARTTIME and ENDTIME are separate DateTime columns, and nothing here checks that
			// ENDTIME comes after STARTTIME.
			table.Columns.Add(P_OFFICEINFUSIONSUM_STARTTIME, typeof(DateTime));
			table.Columns.Add(P_OFFICEINFUSIONSUM_ENDTIME, typeof(DateTime));
			table.Columns.Add(P_OFFICEINFUSIONSUM_SUMSTATE, typeof(string));
			// Added without a primary key, so rows are neither unique nor findable with Rows.Find.
			Tables.Add(table);
		}
	}
}
