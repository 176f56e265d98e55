/*
 * Defines a DataSet whose public constructor creates one empty DataTable, H_TIMEROLLFEE, with nine
 * columns named by the constants and typed in BuildDataTables in the same order. The
 * deserialization constructor relies on the DataSet base to restore the table and skips
 * BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Inpatient
{
	/// <summary>
	/// Typed DataSet for the H_TIMEROLLFEE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class TimeRollFeeData : DataSet
	{
		#region H_TIMEROLLFEE
		public const string H_TIMEROLLFEE_RELATIONID = "RELATIONID";
		public const string H_TIMEROLLFEE_BEDTYPE = "BEDTYPE";
		public const string H_TIMEROLLFEE_MASTERITEMID = "MASTERITEMID";
		public const string H_TIMEROLLFEE_TIMEROLLFEEITEMID = "TIMEROLLFEEITEMID";
		public const string H_TIMEROLLFEE_ROLLTIME_BEGIN = "ROLLTIME_BEGIN";
		public const string H_TIMEROLLFEE_ROLLTIME_END = "ROLLTIME_END";
		public const string H_TIMEROLLFEE_STOPFLAG = "STOPFLAG";
		public const string H_TIMEROLLFEE_STOPDATE = "STOPDATE";
		public const string H_TIMEROLLFEE_STOPOPERATOR = "STOPOPERATOR";
		#endregion

		DataTable table = null;

		public TimeRollFeeData()
		{
			BuildDataTables();
		}

		protected TimeRollFeeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_TIMEROLLFEE");
			// RELATIONID is decimal, so its boxed value unboxes only as decimal and a direct (int)
			// cast throws.
			table.Columns.Add(H_TIMEROLLFEE_RELATIONID, typeof(decimal));
			table.Columns.Add(H_TIMEROLLFEE_BEDTYPE, typeof(string));
			table.Columns.Add(H_TIMEROLLFEE_MASTERITEMID, typeof(string));
			table.Columns.Add(H_TIMEROLLFEE_TIMEROLLFEEITEMID, typeof(string));
			// ROLLTIME_BEGIN and ROLLTIME_END are strings, so any times they hold compare and sort
			// as text rather than as times.
			table.Columns.Add(H_TIMEROLLFEE_ROLLTIME_BEGIN, typeof(string));
			table.Columns.Add(H_TIMEROLLFEE_ROLLTIME_END, typeof(string));
			table.Columns.Add(H_TIMEROLLFEE_STOPFLAG, typeof(int));
			// STOPDATE is DateTime and allows DBNull, so test IsNull before casting.
			table.Columns.Add(H_TIMEROLLFEE_STOPDATE, typeof(DateTime));
			table.Columns.Add(H_TIMEROLLFEE_STOPOPERATOR, typeof(string));
			Tables.Add(table);
		}
	}
}
