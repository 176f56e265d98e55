/*
 * Defines the schema of an O_OPERATIONREGISTER table of twenty-six columns, mostly text, with one
 * decimal and two DateTime columns. The public constructor calls BuildDataTables, so a new
 * instance already holds the empty table. The serialization constructor skips that call and leaves
 * the tables to what the DataSet base restores, so the private table field stays null on that
 * path. Callers address columns through the public constants, which are the same strings passed to
 * Columns.Add.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Operation
{
	/// <summary>
	/// Typed DataSet for the O_OPERATIONREGISTER table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OPerationRegisterData : DataSet
	{
		#region O_OPERATIONREGISTER
		/// <summary>
		/// Each constant doubles as the column name, so two constants with the same value would
		/// make the second Columns.Add throw DuplicateNameException.
		/// </summary>
		public const string O_OPERATIONREGISTER_OPERATIONCHECKNO = "OPERATIONCHECKNO";
		public const string O_OPERATIONREGISTER_OPERATIONNO = "OPERATIONNO";
		public const string O_OPERATIONREGISTER_INHOSID = "INHOSID";
		public const string O_OPERATIONREGISTER_CLINICID = "CLINICID";
		public const string O_OPERATIONREGISTER_PATIENTNAME = "PATIENTNAME";
		public const string O_OPERATIONREGISTER_OFFICEID = "OFFICEID";
		public const string O_OPERATIONREGISTER_SEX = "SEX";
		public const string O_OPERATIONREGISTER_AGE = "AGE";
		public const string O_OPERATIONREGISTER_HOCUSDOCTOR = "HOCUSDOCTOR";
		public const string O_OPERATIONREGISTER_SECONDHOCUSDOCTOR = "SECONDHOCUSDOCTOR";
		public const string O_OPERATIONREGISTER_CIRCUIT = "CIRCUIT";
		public const string O_OPERATIONREGISTER_SECONDCIRCUIT = "SECONDCIRCUIT";
		public const string O_OPERATIONREGISTER_WASHNURSE = "WASHNURSE";
		public const string O_OPERATIONREGISTER_SECONDWASHNURSE = "SECONDWASHNURSE";
		public const string O_OPERATIONREGISTER_FIRSTASSISTANT = "FIRSTASSISTANT";
		public const string O_OPERATIONREGISTER_SECONDASSISTANT = "SECONDASSISTANT";
		public const string O_OPERATIONREGISTER_DOCTORINCHARGEID = "DOCTORINCHARGEID";
		public const string O_OPERATIONREGISTER_OPERATORID = "OPERATORID";
		public const string O_OPERATIONREGISTER_OPERATEDTIME = "OPERATEDTIME";
		public const string O_OPERATIONREGISTER_REGISTERDATE = "REGISTERDATE";
		public const string O_OPERATIONREGISTER_OPERATIONOFFICEID = "OPERATIONOFFICEID";
		public const string O_OPERATIONREGISTER_OPERATIONNAMEID = "OPERATIONNAMEID";
		public const string O_OPERATIONREGISTER_DIAGNOSEAFTERID = "DIAGNOSEAFTERID";
		public const string O_OPERATIONREGISTER_OPERATIONDOCTORID = "OPERATIONDOCTORID";
		public const string O_OPERATIONREGISTER_HOCUSTYPE = "HOCUSTYPE";
		public const string O_OPERATIONREGISTER_OPERATIONSATE = "OPERATIONSATE";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables. The same object is also reachable as
		/// Tables["O_OPERATIONREGISTER"] or Tables[0].
		/// </summary>
		DataTable table = null;

		public OPerationRegisterData()
		{
			BuildDataTables();
		}

		protected OPerationRegisterData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Callers that look the table up by name must use this exact string.
			table = new DataTable("O_OPERATIONREGISTER");
			table.Columns.Add(O_OPERATIONREGISTER_OPERATIONCHECKNO, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_OPERATIONNO, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_INHOSID, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_CLINICID, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_PATIENTNAME, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_OFFICEID, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_SEX, typeof(string));
			// AGE is the only decimal column. Text set into it is converted, so "35" stores 35,
			// while "abc" makes the assignment throw.
			table.Columns.Add(O_OPERATIONREGISTER_AGE, typeof(decimal));
			table.Columns.Add(O_OPERATIONREGISTER_HOCUSDOCTOR, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_SECONDHOCUSDOCTOR, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_CIRCUIT, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_SECONDCIRCUIT, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_WASHNURSE, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_SECONDWASHNURSE, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_FIRSTASSISTANT, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_SECONDASSISTANT, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_DOCTORINCHARGEID, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_OPERATORID, typeof(string));
			// OPERATEDTIME and REGISTERDATE hold DateTime values, and text written into them must
			// parse as a date or the assignment throws.
			table.Columns.Add(O_OPERATIONREGISTER_OPERATEDTIME, typeof(DateTime));
			table.Columns.Add(O_OPERATIONREGISTER_REGISTERDATE, typeof(DateTime));
			table.Columns.Add(O_OPERATIONREGISTER_OPERATIONOFFICEID, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_OPERATIONNAMEID, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_DIAGNOSEAFTERID, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_OPERATIONDOCTORID, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_HOCUSTYPE, typeof(string));
			table.Columns.Add(O_OPERATIONREGISTER_OPERATIONSATE, typeof(string));
			// Until this call the table is detached. Afterwards the set owns it, and the same
			// table cannot be added to a second DataSet.
			Tables.Add(table);
		}
	}
}
