/*
 * Defines a DataSet holding one IF_INFECTIONREPORTCARD table with 33 columns, each name published
 * as a constant so callers read and write row fields without literal strings. The public
 * constructor calls BuildDataTables, which creates the table, adds the columns in the order of the
 * constants and then adds the table to Tables. The protected constructor is the one runtime
 * serialization uses. It passes state to the DataSet base constructor and does not call
 * BuildDataTables, so the table field is not set on that path.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Infection
{
	/// <summary>
	/// Typed DataSet for the IF_INFECTIONREPORTCARD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InfectionReportCardData : DataSet
	{
		#region IF_INFECTIONREPORTCARD
		/// <summary>
		/// Each constant is the bare column name; the IF_INFECTIONREPORTCARD_ prefix exists only in
		/// the C# name, so row[IF_INFECTIONREPORTCARD_MEMO] looks up the column MEMO.
		/// </summary>
		public const string IF_INFECTIONREPORTCARD_REPORTID = "REPORTID";
		public const string IF_INFECTIONREPORTCARD_REPORTTYPE = "REPORTTYPE";
		public const string IF_INFECTIONREPORTCARD_INFECTIONTYPE = "INFECTIONTYPE";
		public const string IF_INFECTIONREPORTCARD_CARDCODE = "CARDCODE";
		public const string IF_INFECTIONREPORTCARD_CARDTYPE = "CARDTYPE";
		public const string IF_INFECTIONREPORTCARD_DIAGNOSEID = "DIAGNOSEID";
		public const string IF_INFECTIONREPORTCARD_FULLAGE = "FULLAGE";
		public const string IF_INFECTIONREPORTCARD_BIRTHDAY = "BIRTHDAY";
		public const string IF_INFECTIONREPORTCARD_FULLAGEUNIT = "FULLAGEUNIT";
		public const string IF_INFECTIONREPORTCARD_UNIT = "UNIT";
		public const string IF_INFECTIONREPORTCARD_PHONE = "PHONE";
		public const string IF_INFECTIONREPORTCARD_PROVINCEID = "PROVINCEID";
		public const string IF_INFECTIONREPORTCARD_CITYID = "CITYID";
		public const string IF_INFECTIONREPORTCARD_COUNTY = "COUNTY";
		public const string IF_INFECTIONREPORTCARD_VILLAGE = "VILLAGE";
		public const string IF_INFECTIONREPORTCARD_HAMLET = "HAMLET";
		public const string IF_INFECTIONREPORTCARD_GATESIGN = "GATESIGN";
		public const string IF_INFECTIONREPORTCARD_BETAKENBADDATE = "BETAKENBADDATE";
		public const string IF_INFECTIONREPORTCARD_DIAGNOSEDATE = "DIAGNOSEDATE";
		public const string IF_INFECTIONREPORTCARD_DIEDATE = "DIEDATE";
		public const string IF_INFECTIONREPORTCARD_OTHERILLNESS = "OTHERILLNESS";
		public const string IF_INFECTIONREPORTCARD_CORRECTILLNAME = "CORRECTILLNAME";
		public const string IF_INFECTIONREPORTCARD_UNTREADREASON = "UNTREADREASON";
		public const string IF_INFECTIONREPORTCARD_REPORTUNIT = "REPORTUNIT";
		public const string IF_INFECTIONREPORTCARD_REPORTUNITPHONE = "REPORTUNITPHONE";
		public const string IF_INFECTIONREPORTCARD_PARENTNAME = "PARENTNAME";
		public const string IF_INFECTIONREPORTCARD_OPERATORID = "OPERATORID";
		public const string IF_INFECTIONREPORTCARD_REPORTDATE = "REPORTDATE";
		public const string IF_INFECTIONREPORTCARD_REPORTSTATE = "REPORTSTATE";
		public const string IF_INFECTIONREPORTCARD_MEMO = "MEMO";
		public const string IF_INFECTIONREPORTCARD_STATE = "STATE";
		public const string IF_INFECTIONREPORTCARD_ATTRIBUTE = "ATTRIBUTE";
		public const string IF_INFECTIONREPORTCARD_REPORTDOCTORID = "REPORTDOCTORID";
		#endregion

		/// <summary>
		/// Refers to the one table BuildDataTables creates and is assigned only there.
		/// </summary>
		DataTable table = null;

		public InfectionReportCardData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Runtime serialization calls this to rebuild the DataSet, so the tables come from the
		/// serialized data rather than from BuildDataTables.
		/// </summary>
		protected InfectionReportCardData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Column order follows the constant order, so index-based access such as row[0]
			// reaches REPORTID.
			table = new DataTable("IF_INFECTIONREPORTCARD");
			table.Columns.Add(IF_INFECTIONREPORTCARD_REPORTID, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_REPORTTYPE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_INFECTIONTYPE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_CARDCODE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_CARDTYPE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_DIAGNOSEID, typeof(string));
			// FULLAGE is typed string even though BIRTHDAY beside it is a DateTime, so an age read
			// from a row comes back as a string, not a number.
			table.Columns.Add(IF_INFECTIONREPORTCARD_FULLAGE, typeof(string));
			// BIRTHDAY, BETAKENBADDATE, DIAGNOSEDATE, DIEDATE and REPORTDATE are DateTime columns.
			// They accept DBNull, since a DataColumn allows nulls by default, and assigning a
			// value that can't convert to DateTime throws.
			table.Columns.Add(IF_INFECTIONREPORTCARD_BIRTHDAY, typeof(DateTime));
			table.Columns.Add(IF_INFECTIONREPORTCARD_FULLAGEUNIT, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_UNIT, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_PHONE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_PROVINCEID, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_CITYID, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_COUNTY, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_VILLAGE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_HAMLET, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_GATESIGN, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_BETAKENBADDATE, typeof(DateTime));
			table.Columns.Add(IF_INFECTIONREPORTCARD_DIAGNOSEDATE, typeof(DateTime));
			table.Columns.Add(IF_INFECTIONREPORTCARD_DIEDATE, typeof(DateTime));
			table.Columns.Add(IF_INFECTIONREPORTCARD_OTHERILLNESS, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_CORRECTILLNAME, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_UNTREADREASON, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_REPORTUNIT, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_REPORTUNITPHONE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_PARENTNAME, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_OPERATORID, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_REPORTDATE, typeof(DateTime));
			table.Columns.Add(IF_INFECTIONREPORTCARD_REPORTSTATE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_MEMO, typeof(string));
			// STATE is the only int column, while REPORTSTATE above it is a string.
			table.Columns.Add(IF_INFECTIONREPORTCARD_STATE, typeof(int));
			table.Columns.Add(IF_INFECTIONREPORTCARD_ATTRIBUTE, typeof(string));
			table.Columns.Add(IF_INFECTIONREPORTCARD_REPORTDOCTORID, typeof(string));
			// The table becomes part of the DataSet only here; until this line Tables is empty.
			Tables.Add(table);
		}
	}
}
