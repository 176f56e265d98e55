/*
 * Gives T_CARD_AUTHUNIT an in-memory shape. The public constants hold the sixteen column names,
 * and the public constructor builds one table with those names and types and adds it to Tables.
 * The serialization constructor restores the content through the DataSet base instead and leaves
 * the table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.CardClubManager
{
	/// <summary>
	/// Typed DataSet for the T_CARD_AUTHUNIT table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class Card_AuthUnitData : DataSet
	{
		#region T_CARD_AUTHUNIT
		public const string T_CARD_AUTHUNIT_UNITNAME = "UNITNAME";
		public const string T_CARD_AUTHUNIT_ADDRESS = "ADDRESS";
		public const string T_CARD_AUTHUNIT_SPELLNO = "SPELLNO";
		public const string T_CARD_AUTHUNIT_TEL = "TEL";
		public const string T_CARD_AUTHUNIT_OPERATIONDATE = "OPERATIONDATE";
		public const string T_CARD_AUTHUNIT_OPERATOR = "OPERATOR";
		public const string T_CARD_AUTHUNIT_EMPLOYEES = "EMPLOYEES";
		public const string T_CARD_AUTHUNIT_POSTCODE = "POSTCODE";
		public const string T_CARD_AUTHUNIT_WEBSITE = "WEBSITE";
		public const string T_CARD_AUTHUNIT_FAX = "FAX";
		public const string T_CARD_AUTHUNIT_COMMENT = "COMMENT";
		public const string T_CARD_AUTHUNIT_RELATIONMAIN = "RELATIONMAIN";
		public const string T_CARD_AUTHUNIT_EMAIL = "EMAIL";
		public const string T_CARD_AUTHUNIT_CARDSECTION_FROM = "CARDSECTION_FROM";
		public const string T_CARD_AUTHUNIT_CARDSECTION_TO = "CARDSECTION_TO";
		public const string T_CARD_AUTHUNIT_UNITID = "UNITID";
		#endregion

		/// <summary>
		/// Refers to the table only while BuildDataTables runs; no other member reads it.
		/// </summary>
		DataTable table = null;

		public Card_AuthUnitData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// The tables come from the serialized data, so BuildDataTables is not called. Adding a
		/// second T_CARD_AUTHUNIT table here would throw DuplicateNameException.
		/// </summary>
		protected Card_AuthUnitData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Column order fixes the indexes: UNITNAME is column 0 and UNITID column 15. OPERATIONDATE
		/// is DateTime and UNITID is int; every other column holds strings, including EMPLOYEES and
		/// both card-section bounds.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("T_CARD_AUTHUNIT");
			table.Columns.Add(T_CARD_AUTHUNIT_UNITNAME, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_ADDRESS, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_SPELLNO, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_TEL, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_OPERATIONDATE, typeof(DateTime));
			table.Columns.Add(T_CARD_AUTHUNIT_OPERATOR, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_EMPLOYEES, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_POSTCODE, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_WEBSITE, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_FAX, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_COMMENT, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_RELATIONMAIN, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_EMAIL, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_CARDSECTION_FROM, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_CARDSECTION_TO, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_UNITID, typeof(int));
			Tables.Add(table);
		}
	}
}
