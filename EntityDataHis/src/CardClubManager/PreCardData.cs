/*
 * Builds an in-memory DataSet holding one table, T_PRECARD, with a string card id, a string
 * operator id and a DateTime operation date. Its public constants name the columns, so callers can
 * index rows by constant rather than by spelled-out text.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.CardClubManager
{
	/// <summary>
	/// Typed DataSet for the T_PRECARD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class PreCardData : DataSet
	{
		#region T_PRECARD
		public const string T_PRECARD_CARDID = "CARDID";
		public const string T_PRECARD_OPERATORID = "OPERATORID";
		public const string T_PRECARD_OPERATEDATE = "OPERATEDATE";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables, so it stays null after the serialization constructor; reach
		/// the table through Tables in that case.
		/// </summary>
		DataTable table = null;

		public PreCardData()
		{
			BuildDataTables();
		}

		protected PreCardData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_PRECARD");
			table.Columns.Add(T_PRECARD_CARDID, typeof(string));
			table.Columns.Add(T_PRECARD_OPERATORID, typeof(string));
			table.Columns.Add(T_PRECARD_OPERATEDATE, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
