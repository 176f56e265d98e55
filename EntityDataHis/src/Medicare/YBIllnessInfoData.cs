/*
 * Defines a DataSet with a single YB_ILLNESS_INFO table of eleven columns whose names are the
 * public constants. Normal construction calls BuildDataTables to create the table, add the typed
 * columns and register it in Tables. Deserialization goes through the protected constructor, where
 * the base DataSet rebuilds the tables and BuildDataTables does not run, so the table field
 * remains null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the YB_ILLNESS_INFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class YBIllnessInfoData : DataSet
	{
		#region YB_ILLNESS_INFO
		public const string YB_ILLNESS_INFO_AAE011 = "AAE011";
		public const string YB_ILLNESS_INFO_AAE036 = "AAE036";
		public const string YB_ILLNESS_INFO_AAE041 = "AAE041";
		public const string YB_ILLNESS_INFO_AAE042 = "AAE042";
		public const string YB_ILLNESS_INFO_AAE043 = "AAE043";
		public const string YB_ILLNESS_INFO_AAE100 = "AAE100";
		public const string YB_ILLNESS_INFO_AKA066 = "AKA066";
		public const string YB_ILLNESS_INFO_AKA082 = "AKA082";
		public const string YB_ILLNESS_INFO_AKA120 = "AKA120";
		public const string YB_ILLNESS_INFO_AKA121 = "AKA121";
		public const string YB_ILLNESS_INFO_AKA122 = "AKA122";
		#endregion

		DataTable table = null;

		public YBIllnessInfoData()
		{
			BuildDataTables();
		}

		protected YBIllnessInfoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("YB_ILLNESS_INFO");
			table.Columns.Add(YB_ILLNESS_INFO_AAE011, typeof(string));
			// AAE036 is the only DateTime column; the remaining ten are strings, so date
			// conversion applies to this column alone.
			table.Columns.Add(YB_ILLNESS_INFO_AAE036, typeof(DateTime));
			table.Columns.Add(YB_ILLNESS_INFO_AAE041, typeof(string));
			table.Columns.Add(YB_ILLNESS_INFO_AAE042, typeof(string));
			table.Columns.Add(YB_ILLNESS_INFO_AAE043, typeof(string));
			table.Columns.Add(YB_ILLNESS_INFO_AAE100, typeof(string));
			table.Columns.Add(YB_ILLNESS_INFO_AKA066, typeof(string));
			table.Columns.Add(YB_ILLNESS_INFO_AKA082, typeof(string));
			table.Columns.Add(YB_ILLNESS_INFO_AKA120, typeof(string));
			table.Columns.Add(YB_ILLNESS_INFO_AKA121, typeof(string));
			table.Columns.Add(YB_ILLNESS_INFO_AKA122, typeof(string));
			// After this call the table is reachable as Tables["YB_ILLNESS_INFO"], the name given
			// above.
			Tables.Add(table);
		}
	}
}
