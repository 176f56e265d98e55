/*
 * Builds an empty in-memory schema for the single table T_START_MONEY_SETTING, so callers can fill
 * and read rows by the column-name constants instead of string literals. The public constructor
 * creates the table and its seven typed columns. The serialization constructor lets the base
 * DataSet restore the tables from serialized data instead.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_START_MONEY_SETTING table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class StartMoneySettingData : DataSet
	{
		#region T_START_MONEY_SETTING
		public const string T_START_MONEY_SETTING_ID = "ID";
		public const string T_START_MONEY_SETTING_REBATEID = "REBATEID";
		public const string T_START_MONEY_SETTING_STARTMONEYTYPE = "STARTMONEYTYPE";
		public const string T_START_MONEY_SETTING_STARTMONEY = "STARTMONEY";
		public const string T_START_MONEY_SETTING_INHOSTIMES = "INHOSTIMES";
		public const string T_START_MONEY_SETTING_STARTISSTOP = "STARTISSTOP";
		public const string T_START_MONEY_SETTING_STARTISSTOPDATE = "STARTISSTOPDATE";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this, so it stays null on a deserialized instance; use
		/// Tables there.
		/// </summary>
		DataTable table = null;

		public StartMoneySettingData()
		{
			BuildDataTables();
		}

		protected StartMoneySettingData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_START_MONEY_SETTING");
			table.Columns.Add(T_START_MONEY_SETTING_ID, typeof(string));
			table.Columns.Add(T_START_MONEY_SETTING_REBATEID, typeof(string));
			table.Columns.Add(T_START_MONEY_SETTING_STARTMONEYTYPE, typeof(string));
			// STARTMONEY takes decimals and INHOSTIMES ints. A row value that cannot convert to
			// the column type is rejected when it is set, and an unset value is DBNull.
			table.Columns.Add(T_START_MONEY_SETTING_STARTMONEY, typeof(decimal));
			table.Columns.Add(T_START_MONEY_SETTING_INHOSTIMES, typeof(int));
			table.Columns.Add(T_START_MONEY_SETTING_STARTISSTOP, typeof(string));
			table.Columns.Add(T_START_MONEY_SETTING_STARTISSTOPDATE, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
