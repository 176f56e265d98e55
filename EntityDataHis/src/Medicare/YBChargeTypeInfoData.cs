/*
 * Creates a DataSet containing a single YB_CHARGETYPE_INFO table with four string columns whose
 * names are the public constants. The public constructor builds and registers the table through
 * BuildDataTables. The serialization constructor relies on the base DataSet to restore tables and
 * leaves the table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the YB_CHARGETYPE_INFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class YBChargeTypeInfoData : DataSet
	{
		#region YB_CHARGETYPE_INFO
		public const string YB_CHARGETYPE_INFO_AKA063 = "AKA063";
		public const string YB_CHARGETYPE_INFO_AKA110 = "AKA110";
		public const string YB_CHARGETYPE_INFO_AKA111 = "AKA111";
		public const string YB_CHARGETYPE_INFO_AKA112 = "AKA112";
		#endregion

		DataTable table = null;

		public YBChargeTypeInfoData()
		{
			BuildDataTables();
		}

		protected YBChargeTypeInfoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("YB_CHARGETYPE_INFO");
			// All four columns are strings, so numeric-looking codes keep leading zeros and sort
			// as text.
			table.Columns.Add(YB_CHARGETYPE_INFO_AKA063, typeof(string));
			table.Columns.Add(YB_CHARGETYPE_INFO_AKA110, typeof(string));
			table.Columns.Add(YB_CHARGETYPE_INFO_AKA111, typeof(string));
			table.Columns.Add(YB_CHARGETYPE_INFO_AKA112, typeof(string));
			Tables.Add(table);
		}
	}
}
