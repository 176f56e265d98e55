/*
 * Defines a DataSet whose public constructor creates one empty DataTable named H_INHOSAUDITING,
 * with columns named by the constants and typed in BuildDataTables in declaration order. Most
 * columns are strings; INHOSTIMES and INHOSSTATE are int and INHOSAUDITDATE is DateTime. The
 * protected constructor leaves schema and rows to DataSet deserialization and does not call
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
	/// Typed DataSet for the H_INHOSAUDITING table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InhosAuditingData : DataSet
	{
		#region H_INHOSAUDITING
		public const string H_INHOSAUDITING_INHOSID = "INHOSID";
		public const string H_INHOSAUDITING_INHOSTIMES = "INHOSTIMES";
		public const string H_INHOSAUDITING_REBATEID = "REBATEID";
		public const string H_INHOSAUDITING_AUDITNO = "AUDITNO";
		public const string H_INHOSAUDITING_CHARGEDOCTOR = "CHARGEDOCTOR";
		public const string H_INHOSAUDITING_DIAGNOSEID = "DIAGNOSEID";
		public const string H_INHOSAUDITING_ENTERHOSOFFICEID = "ENTERHOSOFFICEID";
		public const string H_INHOSAUDITING_FAMILYID = "FAMILYID";
		public const string H_INHOSAUDITING_INHOSAUDITDATE = "INHOSAUDITDATE";
		public const string H_INHOSAUDITING_INHOSSTATE = "INHOSSTATE";
		public const string H_INHOSAUDITING_MEDICALID = "MEDICALID";
		public const string H_INHOSAUDITING_MEDTYPE = "MEDTYPE";
		public const string H_INHOSAUDITING_ISTOTAL = "ISTOTAL";
		public const string H_INHOSAUDITING_DISEASECODE = "DISEASECODE";
		#endregion

		/// <summary>
		/// Only BuildDataTables sets this field, so it stays null on instances made by the
		/// deserialization constructor.
		/// </summary>
		DataTable table = null;

		public InhosAuditingData()
		{
			BuildDataTables();
		}

		protected InhosAuditingData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_INHOSAUDITING");
			table.Columns.Add(H_INHOSAUDITING_INHOSID, typeof(string));
			// Boxed values from int columns unbox only as int; a (long) or (decimal) cast on them
			// throws.
			table.Columns.Add(H_INHOSAUDITING_INHOSTIMES, typeof(int));
			table.Columns.Add(H_INHOSAUDITING_REBATEID, typeof(string));
			table.Columns.Add(H_INHOSAUDITING_AUDITNO, typeof(string));
			table.Columns.Add(H_INHOSAUDITING_CHARGEDOCTOR, typeof(string));
			table.Columns.Add(H_INHOSAUDITING_DIAGNOSEID, typeof(string));
			table.Columns.Add(H_INHOSAUDITING_ENTERHOSOFFICEID, typeof(string));
			table.Columns.Add(H_INHOSAUDITING_FAMILYID, typeof(string));
			// A DBNull INHOSAUDITDATE must be checked with IsNull before casting to DateTime.
			table.Columns.Add(H_INHOSAUDITING_INHOSAUDITDATE, typeof(DateTime));
			table.Columns.Add(H_INHOSAUDITING_INHOSSTATE, typeof(int));
			table.Columns.Add(H_INHOSAUDITING_MEDICALID, typeof(string));
			table.Columns.Add(H_INHOSAUDITING_MEDTYPE, typeof(string));
			table.Columns.Add(H_INHOSAUDITING_ISTOTAL, typeof(string));
			table.Columns.Add(H_INHOSAUDITING_DISEASECODE, typeof(string));
			Tables.Add(table);
		}
	}
}
