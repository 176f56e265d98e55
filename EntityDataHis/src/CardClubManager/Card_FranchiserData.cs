/*
 * Gives T_CARD_FRANCHISER an in-memory shape. The sixteen public constants name its columns, and
 * the public constructor builds one table from them and adds it to Tables. The serialization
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
	/// Typed DataSet for the T_CARD_FRANCHISER table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class Card_FranchiserData : DataSet
	{
		#region T_CARD_FRANCHISER
		public const string T_CARD_FRANCHISER_ADDRESS = "ADDRESS";
		public const string T_CARD_FRANCHISER_GENDER = "GENDER";
		public const string T_CARD_FRANCHISER_IDENTITYCARD = "IDENTITYCARD";
		public const string T_CARD_FRANCHISER_NAME = "NAME";
		public const string T_CARD_FRANCHISER_SPELLNO = "SPELLNO";
		public const string T_CARD_FRANCHISER_TEL = "TEL";
		public const string T_CARD_FRANCHISER_OPERATOR = "OPERATOR";
		public const string T_CARD_FRANCHISER_OPERATIONDATE = "OPERATIONDATE";
		public const string T_CARD_FRANCHISER_CARDID = "CARDID";
		public const string T_CARD_FRANCHISER_ACCOUNT_ID = "ACCOUNT_ID";
		public const string T_CARD_FRANCHISER_POSTCODE = "POSTCODE";
		public const string T_CARD_FRANCHISER_WEBSITE = "WEBSITE";
		public const string T_CARD_FRANCHISER_EMAIL = "EMAIL";
		public const string T_CARD_FRANCHISER_FAX = "FAX";
		public const string T_CARD_FRANCHISER_COMMENT = "COMMENT";
		public const string T_CARD_FRANCHISER_MEMBERID = "MEMBERID";
		#endregion

		/// <summary>
		/// Refers to the table only while BuildDataTables runs; nothing else in the class reads it.
		/// </summary>
		DataTable table = null;

		public Card_FranchiserData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// No BuildDataTables here: the serialized data already contains T_CARD_FRANCHISER, and
		/// adding it again would throw DuplicateNameException.
		/// </summary>
		protected Card_FranchiserData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Column order fixes the indexes, ADDRESS at 0 through MEMBERID at 15. Only OPERATIONDATE
		/// (DateTime) and MEMBERID (int) are not strings. CARDID, ACCOUNT_ID and IDENTITYCARD are
		/// text, so their leading zeros are kept.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("T_CARD_FRANCHISER");
			table.Columns.Add(T_CARD_FRANCHISER_ADDRESS, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_GENDER, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_IDENTITYCARD, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_NAME, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_SPELLNO, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_TEL, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_OPERATOR, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_OPERATIONDATE, typeof(DateTime));
			table.Columns.Add(T_CARD_FRANCHISER_CARDID, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_ACCOUNT_ID, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_POSTCODE, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_WEBSITE, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_EMAIL, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_FAX, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_COMMENT, typeof(string));
			table.Columns.Add(T_CARD_FRANCHISER_MEMBERID, typeof(int));
			Tables.Add(table);
		}
	}
}
