/*
 * Supplies a DataSet containing a single YB_FWSS_INFO table of twenty columns, with every column
 * name exposed as a public constant. The public constructor runs BuildDataTables, which creates
 * the table, adds the columns in the order of the constants and registers it. The protected
 * serialization constructor lets the DataSet base restore tables from the stream and leaves the
 * table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the YB_FWSS_INFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class YBFWSSInfoData : DataSet
	{
		#region YB_FWSS_INFO
		public const string YB_FWSS_INFO_DW = "DW";
		public const string YB_FWSS_INFO_FWSSBM = "FWSSBM";
		public const string YB_FWSS_INFO_FWSSMC = "FWSSMC";
		/// <summary>
		/// PRE0 through PRE9 are ten plain string columns with no further typing.
		/// </summary>
		public const string YB_FWSS_INFO_PRE0 = "PRE0";
		public const string YB_FWSS_INFO_PRE1 = "PRE1";
		public const string YB_FWSS_INFO_PRE2 = "PRE2";
		public const string YB_FWSS_INFO_PRE3 = "PRE3";
		public const string YB_FWSS_INFO_PRE4 = "PRE4";
		public const string YB_FWSS_INFO_PRE5 = "PRE5";
		public const string YB_FWSS_INFO_PRE6 = "PRE6";
		public const string YB_FWSS_INFO_PRE7 = "PRE7";
		public const string YB_FWSS_INFO_PRE8 = "PRE8";
		public const string YB_FWSS_INFO_PRE9 = "PRE9";
		public const string YB_FWSS_INFO_PRICE = "PRICE";
		public const string YB_FWSS_INFO_PYZJM = "PYZJM";
		public const string YB_FWSS_INFO_REMARK = "REMARK";
		public const string YB_FWSS_INFO_SFLB = "SFLB";
		public const string YB_FWSS_INFO_WBZJM = "WBZJM";
		public const string YB_FWSS_INFO_XMDJ = "XMDJ";
		public const string YB_FWSS_INFO_MEDICARETYPE = "MEDICARETYPE";
		#endregion

		/// <summary>
		/// Holds the table built by BuildDataTables; it is not set on the deserialization path.
		/// </summary>
		DataTable table = null;

		public YBFWSSInfoData()
		{
			BuildDataTables();
		}

		protected YBFWSSInfoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("YB_FWSS_INFO");
			table.Columns.Add(YB_FWSS_INFO_DW, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_FWSSBM, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_FWSSMC, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE0, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE1, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE2, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE3, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE4, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE5, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE6, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE7, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE8, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_PRE9, typeof(string));
			// PRICE is decimal and MEDICARETYPE is int; all eighteen other columns hold strings.
			table.Columns.Add(YB_FWSS_INFO_PRICE, typeof(decimal));
			table.Columns.Add(YB_FWSS_INFO_PYZJM, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_REMARK, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_SFLB, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_WBZJM, typeof(string));
			table.Columns.Add(YB_FWSS_INFO_XMDJ, typeof(string));
			// Because MEDICARETYPE is int, a value that cannot be converted to an integer is
			// rejected when assigned to a row.
			table.Columns.Add(YB_FWSS_INFO_MEDICARETYPE, typeof(int));
			// The table is registered last, after all columns exist, so the schema is complete
			// once the constructor returns.
			Tables.Add(table);
		}
	}
}
