/*
 * Defines a DataSet holding one IF_CASE table of four columns, whose names are public constants so
 * callers can index rows by them. The public constructor builds the table. The serialization
 * constructor lets DataSet restore tables from the serialized data and leaves the table field
 * null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Infection
{
	/// <summary>
	/// Typed DataSet for the IF_CASE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class CaseData : DataSet
	{
		#region IF_CASE
		public const string IF_CASE_CASEID = "CASEID";
		public const string IF_CASE_CASENAME = "CASENAME";
		public const string IF_CASE_CASETYPE = "CASETYPE";
		public const string IF_CASE_STATE = "STATE";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables.
		/// </summary>
		DataTable table = null;

		public CaseData()
		{
			BuildDataTables();
		}

		protected CaseData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("IF_CASE");
			table.Columns.Add(IF_CASE_CASEID, typeof(string));
			table.Columns.Add(IF_CASE_CASENAME, typeof(string));
			table.Columns.Add(IF_CASE_CASETYPE, typeof(string));
			// STATE is typed int, so a value set on it must convert to Int32. The other three
			// columns are strings.
			table.Columns.Add(IF_CASE_STATE, typeof(int));
			Tables.Add(table);
		}
	}
}
