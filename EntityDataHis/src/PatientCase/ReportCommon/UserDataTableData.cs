/*
 * Defines an empty R_USERDATATABLE table of thirteen columns, mixing text with three int and three
 * DateTime columns. The public constructor builds it through BuildDataTables. The serialization
 * constructor hands restoration to the DataSet base and leaves the table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.PatientCase.ReportCommon
{
	/// <summary>
	/// Typed DataSet for the R_USERDATATABLE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class UserDataTableData : DataSet
	{
		#region R_USERDATATABLE
		public const string R_USERDATATABLE_REPORTID = "REPORTID";
		public const string R_USERDATATABLE_FIELDID = "FIELDID";
		public const string R_USERDATATABLE_STATITEM = "STATITEM";
		public const string R_USERDATATABLE_USERDATAID = "USERDATAID";
		public const string R_USERDATATABLE_FIELDIDRESULT = "FIELDIDRESULT";
		public const string R_USERDATATABLE_ISTRANSITIONCOLUMNMARK = "ISTRANSITIONCOLUMNMARK";
		public const string R_USERDATATABLE_DATEMARK = "DATEMARK";
		public const string R_USERDATATABLE_REMARK = "REMARK";
		public const string R_USERDATATABLE_RECORDVALUE = "RECORDVALUE";
		public const string R_USERDATATABLE_STARTDATE = "STARTDATE";
		public const string R_USERDATATABLE_ENDDATE = "ENDDATE";
		public const string R_USERDATATABLE_OPERATOR = "OPERATOR";
		public const string R_USERDATATABLE_DATE = "DATE";
		#endregion

		DataTable table = null;

		public UserDataTableData()
		{
			BuildDataTables();
		}

		protected UserDataTableData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("R_USERDATATABLE");
			table.Columns.Add(R_USERDATATABLE_REPORTID, typeof(string));
			table.Columns.Add(R_USERDATATABLE_FIELDID, typeof(string));
			table.Columns.Add(R_USERDATATABLE_STATITEM, typeof(string));
			// USERDATAID, ISTRANSITIONCOLUMNMARK and DATEMARK are int columns. A decimal 2.5 set
			// into one is rounded to even and stored as 2, while text such as "x" makes the
			// assignment throw.
			table.Columns.Add(R_USERDATATABLE_USERDATAID, typeof(int));
			table.Columns.Add(R_USERDATATABLE_FIELDIDRESULT, typeof(string));
			table.Columns.Add(R_USERDATATABLE_ISTRANSITIONCOLUMNMARK, typeof(int));
			table.Columns.Add(R_USERDATATABLE_DATEMARK, typeof(int));
			table.Columns.Add(R_USERDATATABLE_REMARK, typeof(string));
			table.Columns.Add(R_USERDATATABLE_RECORDVALUE, typeof(string));
			// STARTDATE, ENDDATE and DATE take DateTime values, and the table does not check that
			// STARTDATE falls before ENDDATE.
			table.Columns.Add(R_USERDATATABLE_STARTDATE, typeof(DateTime));
			table.Columns.Add(R_USERDATATABLE_ENDDATE, typeof(DateTime));
			table.Columns.Add(R_USERDATATABLE_OPERATOR, typeof(string));
			table.Columns.Add(R_USERDATATABLE_DATE, typeof(DateTime));
			// After this call the table is reached as Tables["R_USERDATATABLE"] or Tables[0],
			// since it is the only table added.
			Tables.Add(table);
		}
	}
}
