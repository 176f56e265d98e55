/*
 * Defines a DataSet whose public constructor adds one empty DataTable named YB_ZYSJGS with seven
 * columns named by the constants. All seven are strings except OPERATETIME, which is DateTime. The
 * serialization constructor leaves table building to DataSet, which restores the tables from the
 * serialized data.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the YB_ZYSJGS table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class YBZYSJGSData : DataSet
	{
		#region YB_ZYSJGS
		public const string YB_ZYSJGS_XMDM = "XMDM";
		public const string YB_ZYSJGS_SXH = "SXH";
		public const string YB_ZYSJGS_XMMC = "XMMC";
		public const string YB_ZYSJGS_JYJGDM = "JYJGDM";
		public const string YB_ZYSJGS_JYJGJB = "JYJGJB";
		public const string YB_ZYSJGS_OPERATOR = "OPERATOR";
		public const string YB_ZYSJGS_OPERATETIME = "OPERATETIME";
		#endregion

		DataTable table = null;

		public YBZYSJGSData()
		{
			BuildDataTables();
		}

		protected YBZYSJGSData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("YB_ZYSJGS");
			table.Columns.Add(YB_ZYSJGS_XMDM, typeof(string));
			table.Columns.Add(YB_ZYSJGS_SXH, typeof(string));
			table.Columns.Add(YB_ZYSJGS_XMMC, typeof(string));
			table.Columns.Add(YB_ZYSJGS_JYJGDM, typeof(string));
			table.Columns.Add(YB_ZYSJGS_JYJGJB, typeof(string));
			table.Columns.Add(YB_ZYSJGS_OPERATOR, typeof(string));
			// OPERATETIME is the only non-string column. A value stored there must convert to
			// DateTime, or the row assignment throws.
			table.Columns.Add(YB_ZYSJGS_OPERATETIME, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
