/*
 * Supplies a serializable DataSet with one D_PATIENT_INFO_HANG table of twenty-five columns, named
 * by the constants, for holding patient rows as plain data. The public constructor builds the
 * table through BuildDataTables, and the deserializing constructor leaves that work to the DataSet
 * base. The columns are mostly strings, plus three DateTime columns and one decimal. Values for
 * those four columns must convert to their type or be DBNull.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the D_PATIENT_INFO_HANG table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class PatientInfoHangData : DataSet
	{
		#region D_PATIENT_INFO_HANG
		public const string D_PATIENT_INFO_HANG_CODENO = "CODENO";
		public const string D_PATIENT_INFO_HANG_DIAGNOSEID = "DIAGNOSEID";
		public const string D_PATIENT_INFO_HANG_IDENTITYNAME = "IDENTITYNAME";
		/// <summary>
		/// This name is SPELLNO, while NationData and OutSaleUnitData use SPEELNO. Index each
		/// DataSet with its own constant rather than sharing one literal.
		/// </summary>
		public const string D_PATIENT_INFO_HANG_SPELLNO = "SPELLNO";
		public const string D_PATIENT_INFO_HANG_CUSTOMNO = "CUSTOMNO";
		public const string D_PATIENT_INFO_HANG_STROKENO = "STROKENO";
		public const string D_PATIENT_INFO_HANG_PATIENTNAME = "PATIENTNAME";
		public const string D_PATIENT_INFO_HANG_SEX = "SEX";
		public const string D_PATIENT_INFO_HANG_MOBILE = "MOBILE";
		public const string D_PATIENT_INFO_HANG_SICKTYPE = "SICKTYPE";
		public const string D_PATIENT_INFO_HANG_CARDID = "CARDID";
		public const string D_PATIENT_INFO_HANG_MEDICARESAFETYID = "MEDICARESAFETYID";
		public const string D_PATIENT_INFO_HANG_MARK = "MARK";
		public const string D_PATIENT_INFO_HANG_MEDICARETYPE = "MEDICARETYPE";
		public const string D_PATIENT_INFO_HANG_WORKUNIT = "WORKUNIT";
		public const string D_PATIENT_INFO_HANG_NATION = "NATION";
		public const string D_PATIENT_INFO_HANG_ACCESSIONTIME = "ACCESSIONTIME";
		public const string D_PATIENT_INFO_HANG_HANGID = "HANGID";
		public const string D_PATIENT_INFO_HANG_HANGTIME = "HANGTIME";
		public const string D_PATIENT_INFO_HANG_BIRTHDAY = "BIRTHDAY";
		public const string D_PATIENT_INFO_HANG_AGE = "AGE";
		public const string D_PATIENT_INFO_HANG_IDENTITYCARD = "IDENTITYCARD";
		public const string D_PATIENT_INFO_HANG_ADDRESS = "ADDRESS";
		public const string D_PATIENT_INFO_HANG_CASENUMBER = "CASENUMBER";
		public const string D_PATIENT_INFO_HANG_TELEPHONE = "TELEPHONE";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field. Instances made by the deserializing constructor
		/// leave it null.
		/// </summary>
		DataTable table = null;

		public PatientInfoHangData()
		{
			BuildDataTables();
		}

		protected PatientInfoHangData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// The table name matches the constants' prefix and is the key that callers use for
			// Tables[...] lookups.
			table = new DataTable("D_PATIENT_INFO_HANG");
			table.Columns.Add(D_PATIENT_INFO_HANG_CODENO, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_DIAGNOSEID, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_IDENTITYNAME, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_SPELLNO, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_CUSTOMNO, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_STROKENO, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_PATIENTNAME, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_SEX, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_MOBILE, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_SICKTYPE, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_CARDID, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_MEDICARESAFETYID, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_MARK, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_MEDICARETYPE, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_WORKUNIT, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_NATION, typeof(string));
			// ACCESSIONTIME, HANGTIME and BIRTHDAY are DateTime columns. Assigning DBNull.Value
			// leaves them empty, because AllowDBNull is true by default, while text that cannot be
			// parsed as a date raises an exception.
			table.Columns.Add(D_PATIENT_INFO_HANG_ACCESSIONTIME, typeof(DateTime));
			table.Columns.Add(D_PATIENT_INFO_HANG_HANGID, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_HANGTIME, typeof(DateTime));
			table.Columns.Add(D_PATIENT_INFO_HANG_BIRTHDAY, typeof(DateTime));
			// AGE is decimal, so a value such as 2.5 is kept exactly and an integer such as 30 is
			// stored as 30 with no loss.
			table.Columns.Add(D_PATIENT_INFO_HANG_AGE, typeof(decimal));
			table.Columns.Add(D_PATIENT_INFO_HANG_IDENTITYCARD, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_ADDRESS, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_CASENUMBER, typeof(string));
			table.Columns.Add(D_PATIENT_INFO_HANG_TELEPHONE, typeof(string));
			Tables.Add(table);
		}
	}
}
