/*
 * Defines an empty R_OFFICEPATIENTCASEAMOUNT table that pairs a decimal AMOUNT with a text
 * OFFICEID. It is built by the public constructor and left to the DataSet base when deserialized.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// Typed DataSet for the R_OFFICEPATIENTCASEAMOUNT table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OfficePatientCaseAmountData : DataSet
	{
		#region R_OFFICEPATIENTCASEAMOUNT
		public const string R_OFFICEPATIENTCASEAMOUNT_AMOUNT = "AMOUNT";
		public const string R_OFFICEPATIENTCASEAMOUNT_OFFICEID = "OFFICEID";
		#endregion

		DataTable table = null;

		public OfficePatientCaseAmountData()
		{
			BuildDataTables();
		}

		protected OfficePatientCaseAmountData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Columns are added in ordinal order, with AMOUNT at 0 and OFFICEID at 1.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("R_OFFICEPATIENTCASEAMOUNT");
			// AMOUNT accepts numbers or convertible text, so "12" stores 12, while "n/a" throws on
			// assignment.
			table.Columns.Add(R_OFFICEPATIENTCASEAMOUNT_AMOUNT, typeof(decimal));
			table.Columns.Add(R_OFFICEPATIENTCASEAMOUNT_OFFICEID, typeof(string));
			Tables.Add(table);
		}
	}
}
