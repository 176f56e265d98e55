/*
 * Defines a DataSet with one table, T_SECT_MONEY_SETTINT, keyed on the string ID, with decimal
 * columns for SHAREPUBLICSCALE, STOPMONEY and SELFRATE.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	/// <summary>
	/// T_SECT_MONEY_SETTINT
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class SectMoneySettingData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		/// <summary>
		/// The table and the constant prefix are spelled SETTINT, and the table is created under
		/// that exact name, so a lookup such as Tables["T_SECT_MONEY_SETTINT"] must use it.
		/// </summary>
		public const string T_SECT_MONEY_SETTINT_ID = "ID";
		public const string T_SECT_MONEY_SETTINT_REBATEID = "REBATEID";
		public const string T_SECT_MONEY_SETTINT_SHAREPUBLICSCALE = "SHAREPUBLICSCALE";
		public const string T_SECT_MONEY_SETTINT_COMMENT = "COMMENT";
		public const string T_SECT_MONEY_SETTINT_STOPMONEY = "STOPMONEY";
		public const string T_SECT_MONEY_SETTINT_SELFRATE = "SELFRATE";
		public const string T_SECT_MONEY_SETTINT_REBATE = "REBATE";

	
		/// <summary>
		/// 临床科室核算金额提取规则设置表
		/// </summary>
		public SectMoneySettingData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("T_SECT_MONEY_SETTINT");
			table.Columns.Add(T_SECT_MONEY_SETTINT_ID, typeof(string));
			table.Columns.Add(T_SECT_MONEY_SETTINT_REBATEID, typeof(string));
			// The three numeric columns are decimal, so fractional rates and amounts keep their
			// exact decimal value, e.g. 0.15 stays 0.15.
			table.Columns.Add(T_SECT_MONEY_SETTINT_SHAREPUBLICSCALE, typeof(decimal));
			table.Columns.Add(T_SECT_MONEY_SETTINT_COMMENT, typeof(string));
			table.Columns.Add(T_SECT_MONEY_SETTINT_STOPMONEY, typeof(decimal));
			table.Columns.Add(T_SECT_MONEY_SETTINT_SELFRATE, typeof(decimal));
			table.Columns.Add(T_SECT_MONEY_SETTINT_REBATE, typeof(string));
			list = new ArrayList();
			col = table.Columns[T_SECT_MONEY_SETTINT_ID];
			list.Add(col);
			// Only ID is the key. REBATEID may repeat across rows, and Rows.Find takes a single ID
			// string.
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		private SectMoneySettingData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
