/*
 * Builds a DataSet holding one T_CARD_AUTHUNIT_RECORD table whose five columns are named by the
 * public constants; deserialization restores it through the DataSet base without BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.CardClubManager
{
	/// <summary>
	/// Typed DataSet for the T_CARD_AUTHUNIT_RECORD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class Card_AuthUnit_RecordData : DataSet
	{
		#region T_CARD_AUTHUNIT_RECORD
		public const string T_CARD_AUTHUNIT_RECORD_UNITID = "UNITID";
		public const string T_CARD_AUTHUNIT_RECORD_TAKECARD_DATETIME = "TAKECARD_DATETIME";
		public const string T_CARD_AUTHUNIT_RECORD_CARDSECTION_FROM = "CARDSECTION_FROM";
		public const string T_CARD_AUTHUNIT_RECORD_CARDSECTION_TO = "CARDSECTION_TO";
		public const string T_CARD_AUTHUNIT_RECORD_OPERATOR = "OPERATOR";
		#endregion

		/// <summary>
		/// Assigned only inside BuildDataTables.
		/// </summary>
		DataTable table = null;

		public Card_AuthUnit_RecordData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Skips BuildDataTables because the serialized data already holds the table, and a second
		/// table with the same name would throw DuplicateNameException.
		/// </summary>
		protected Card_AuthUnit_RecordData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// UNITID is int and TAKECARD_DATETIME is DateTime; both card-section bounds and OPERATOR
		/// are strings.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("T_CARD_AUTHUNIT_RECORD");
			table.Columns.Add(T_CARD_AUTHUNIT_RECORD_UNITID, typeof(int));
			table.Columns.Add(T_CARD_AUTHUNIT_RECORD_TAKECARD_DATETIME, typeof(DateTime));
			table.Columns.Add(T_CARD_AUTHUNIT_RECORD_CARDSECTION_FROM, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_RECORD_CARDSECTION_TO, typeof(string));
			table.Columns.Add(T_CARD_AUTHUNIT_RECORD_OPERATOR, typeof(string));
			Tables.Add(table);
		}
	}
}
