/*
 * Builds a DataSet with one table named YB_EXAMINE_INFO, holding six string columns named by the
 * public constants. The public constructor creates and registers that table through
 * BuildDataTables. The serialization constructor lets the base DataSet restore the tables instead.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the YB_EXAMINE_INFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class YBExamineInfoKFData : DataSet
	{
		#region YB_EXAMINE_INFO
		public const string YB_EXAMINE_INFO_DW = "DW";
		public const string YB_EXAMINE_INFO_JTXM = "JTXM";
		public const string YB_EXAMINE_INFO_YBLB = "YBLB";
		public const string YB_EXAMINE_INFO_SFLBDM = "SFLBDM";
		public const string YB_EXAMINE_INFO_XMBM = "XMBM";
		public const string YB_EXAMINE_INFO_XMMC = "XMMC";
		#endregion

		/// <summary>
		/// Left null when the instance is deserialized.
		/// </summary>
		DataTable table = null;

		public YBExamineInfoKFData()
		{
			BuildDataTables();
		}

		protected YBExamineInfoKFData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// The table name comes from this literal, not from the class name, so lookups by name
			// use YB_EXAMINE_INFO.
			table = new DataTable("YB_EXAMINE_INFO");
			table.Columns.Add(YB_EXAMINE_INFO_DW, typeof(string));
			table.Columns.Add(YB_EXAMINE_INFO_JTXM, typeof(string));
			table.Columns.Add(YB_EXAMINE_INFO_YBLB, typeof(string));
			table.Columns.Add(YB_EXAMINE_INFO_SFLBDM, typeof(string));
			table.Columns.Add(YB_EXAMINE_INFO_XMBM, typeof(string));
			table.Columns.Add(YB_EXAMINE_INFO_XMMC, typeof(string));
			Tables.Add(table);
		}
	}
}
