/*
 * Provides a DataSet whose single YB_EQUIPMENT_INFO table has eighteen columns, each named by a
 * public constant so callers index rows without literal strings. The public constructor calls
 * BuildDataTables, which creates the table, adds the columns with their types and registers it in
 * Tables. Deserialization instead goes through the protected constructor, where the base DataSet
 * restores the tables and the table field stays null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the YB_EQUIPMENT_INFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class YBEquipmentInfoData : DataSet
	{
		#region YB_EQUIPMENT_INFO
		/// <summary>
		/// Each constant's value is exactly the column name it is used for, so it can serve as the
		/// DataRow indexer key.
		/// </summary>
		public const string YB_EQUIPMENT_INFO_AAE013 = "AAE013";
		public const string YB_EQUIPMENT_INFO_AAE035 = "AAE035";
		public const string YB_EQUIPMENT_INFO_AKA030 = "AKA030";
		public const string YB_EQUIPMENT_INFO_AKA032 = "AKA032";
		public const string YB_EQUIPMENT_INFO_AKA063 = "AKA063";
		public const string YB_EQUIPMENT_INFO_AKA064 = "AKA064";
		public const string YB_EQUIPMENT_INFO_AKA066 = "AKA066";
		public const string YB_EQUIPMENT_INFO_AKA068 = "AKA068";
		public const string YB_EQUIPMENT_INFO_AKA070 = "AKA070";
		public const string YB_EQUIPMENT_INFO_AKA071 = "AKA071";
		public const string YB_EQUIPMENT_INFO_AKA072 = "AKA072";
		public const string YB_EQUIPMENT_INFO_AKA100 = "AKA100";
		public const string YB_EQUIPMENT_INFO_AKA101 = "AKA101";
		public const string YB_EQUIPMENT_INFO_AKA102 = "AKA102";
		public const string YB_EQUIPMENT_INFO_AKA103 = "AKA103";
		public const string YB_EQUIPMENT_INFO_AKA104 = "AKA104";
		public const string YB_EQUIPMENT_INFO_AKA105 = "AKA105";
		public const string YB_EQUIPMENT_INFO_AKA106 = "AKA106";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables.
		/// </summary>
		DataTable table = null;

		public YBEquipmentInfoData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Does not call BuildDataTables, so the columns come solely from the serialized schema.
		/// </summary>
		protected YBEquipmentInfoData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("YB_EQUIPMENT_INFO");
			table.Columns.Add(YB_EQUIPMENT_INFO_AAE013, typeof(string));
			// AAE035 is the one DateTime column, and AKA068 and AKA071 are the only decimal ones;
			// every other column is a string.
			table.Columns.Add(YB_EQUIPMENT_INFO_AAE035, typeof(DateTime));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA030, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA032, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA063, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA064, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA066, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA068, typeof(decimal));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA070, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA071, typeof(decimal));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA072, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA100, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA101, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA102, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA103, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA104, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA105, typeof(string));
			table.Columns.Add(YB_EQUIPMENT_INFO_AKA106, typeof(string));
			// Adding to Tables makes this the first and only table, reachable as Tables[0] or by
			// its name.
			Tables.Add(table);
		}
	}
}
