/*
 * Supplies an empty two-column DataSet for D_SUMMARY_OFFICE that pairs ITEMID with EXECOFFICEID,
 * both as strings. The public constructor builds the table, and the serialization constructor lets
 * the base DataSet restore it.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the D_SUMMARY_OFFICE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class SummaryOfficeData : DataSet
	{
		#region D_SUMMARY_OFFICE
		public const string D_SUMMARY_OFFICE_ITEMID = "ITEMID";
		public const string D_SUMMARY_OFFICE_EXECOFFICEID = "EXECOFFICEID";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables, so it is null on a deserialized instance.
		/// </summary>
		DataTable table = null;

		public SummaryOfficeData()
		{
			BuildDataTables();
		}

		protected SummaryOfficeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("D_SUMMARY_OFFICE");
			table.Columns.Add(D_SUMMARY_OFFICE_ITEMID, typeof(string));
			table.Columns.Add(D_SUMMARY_OFFICE_EXECOFFICEID, typeof(string));
			Tables.Add(table);
		}
	}
}
