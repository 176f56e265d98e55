/*
 * Gives E_SURGERMAMAGER an in-memory shape: a single table of twenty-eight columns named by the
 * public constants, built by the public constructor and added to Tables. The serialization
 * constructor restores the content through the DataSet base and leaves the table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.CardClubManager
{
	/// <summary>
	/// Typed DataSet for the E_SURGERMAMAGER table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class E_SURGERMAMAGERData : DataSet
	{
		#region E_SURGERMAMAGER
		/// <summary>
		/// Each constant's value is the column name without the table prefix, and BuildDataTables
		/// uses these values as the column names, so callers can index rows with the constants.
		/// </summary>
		public const string E_SURGERMAMAGER_INHOSID = "INHOSID";
		public const string E_SURGERMAMAGER_INHOSTIMES = "INHOSTIMES";
		public const string E_SURGERMAMAGER_CASEID = "CASEID";
		public const string E_SURGERMAMAGER_PATIENTNAME = "PATIENTNAME";
		public const string E_SURGERMAMAGER_AGE = "AGE";
		public const string E_SURGERMAMAGER_SEX = "SEX";
		public const string E_SURGERMAMAGER_LEAVEOFFICE = "LEAVEOFFICE";
		public const string E_SURGERMAMAGER_LEAVEOFFICEID = "LEAVEOFFICEID";
		public const string E_SURGERMAMAGER_LEAVEHOSDIAGNOSE_0 = "LEAVEHOSDIAGNOSE_0";
		public const string E_SURGERMAMAGER_ICD_10CODE_0 = "ICD_10CODE_0";
		public const string E_SURGERMAMAGER_STARCODE_0 = "STARCODE_0";
		public const string E_SURGERMAMAGER_OPSHANDLENO_0 = "OPSHANDLENO_0";
		public const string E_SURGERMAMAGER_OPSHANDLENAME_0 = "OPSHANDLENAME_0";
		public const string E_SURGERMAMAGER_OPSDOCTOR_0 = "OPSDOCTOR_0";
		public const string E_SURGERMAMAGER_ROUNDINGYNURSE = "ROUNDINGYNURSE";
		public const string E_SURGERMAMAGER_SCRUBNURSE = "SCRUBNURSE";
		public const string E_SURGERMAMAGER_FIRSTASSISTANT_0 = "FIRSTASSISTANT_0";
		public const string E_SURGERMAMAGER_SECONDASSISTANT_0 = "SECONDASSISTANT_0";
		public const string E_SURGERMAMAGER_THIRDASSISTANT_0 = "THIRDASSISTANT_0";
		public const string E_SURGERMAMAGER_NARCOSISWAY_0 = "NARCOSISWAY_0";
		public const string E_SURGERMAMAGER_NARCOSISDOCTOR_1 = "NARCOSISDOCTOR_1";
		public const string E_SURGERMAMAGER_IS_EXAMINE_ILL = "IS_EXAMINE_ILL";
		public const string E_SURGERMAMAGER_OPSDATE_BEGIN = "OPSDATE_BEGIN";
		public const string E_SURGERMAMAGER_OPSDATE_END = "OPSDATE_END";
		public const string E_SURGERMAMAGER_OPSDOCTOR_ROOM = "OPSDOCTOR_ROOM";
		public const string E_SURGERMAMAGER_OPSCOMMENT = "OPSCOMMENT";
		public const string E_SURGERMAMAGER_OPERATION_DATE = "OPERATION_DATE";
		public const string E_SURGERMAMAGER_OPERATOR = "OPERATOR";
		#endregion

		/// <summary>
		/// Refers to the table only while BuildDataTables runs; no other member reads it.
		/// </summary>
		DataTable table = null;

		public E_SURGERMAMAGERData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// The serialized data already holds the E_SURGERMAMAGER table, so BuildDataTables is
		/// skipped; a second table with that name would throw DuplicateNameException.
		/// </summary>
		protected E_SURGERMAMAGERData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Column order fixes the indexes, INHOSID at 0 through OPERATOR at 27. INHOSTIMES is int
		/// and AGE is decimal, so AGE can hold fractional values such as 0.5. OPSDATE_BEGIN and
		/// OPSDATE_END are strings while OPERATION_DATE is DateTime, so only OPERATION_DATE sorts
		/// and compares as a date inside the DataSet.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("E_SURGERMAMAGER");
			table.Columns.Add(E_SURGERMAMAGER_INHOSID, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_INHOSTIMES, typeof(int));
			table.Columns.Add(E_SURGERMAMAGER_CASEID, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_PATIENTNAME, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_AGE, typeof(decimal));
			table.Columns.Add(E_SURGERMAMAGER_SEX, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_LEAVEOFFICE, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_LEAVEOFFICEID, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_LEAVEHOSDIAGNOSE_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_ICD_10CODE_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_STARCODE_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_OPSHANDLENO_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_OPSHANDLENAME_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_OPSDOCTOR_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_ROUNDINGYNURSE, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_SCRUBNURSE, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_FIRSTASSISTANT_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_SECONDASSISTANT_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_THIRDASSISTANT_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_NARCOSISWAY_0, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_NARCOSISDOCTOR_1, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_IS_EXAMINE_ILL, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_OPSDATE_BEGIN, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_OPSDATE_END, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_OPSDOCTOR_ROOM, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_OPSCOMMENT, typeof(string));
			table.Columns.Add(E_SURGERMAMAGER_OPERATION_DATE, typeof(DateTime));
			table.Columns.Add(E_SURGERMAMAGER_OPERATOR, typeof(string));
			// Added as the only table, so it is both Tables[0] and the table found by the name
			// E_SURGERMAMAGER.
			Tables.Add(table);
		}
	}
}
