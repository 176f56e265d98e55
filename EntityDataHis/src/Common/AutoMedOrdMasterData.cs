/*
 * Builds an in-memory DataSet that holds one empty table, C_AUTOMEDORD_MASTER, whose nine columns
 * are all typed as string. The public constants give those column names so callers can index rows
 * without repeating literals; the parameterless constructor creates the table, while the
 * serialization constructor rebuilds the DataSet from serialized data instead.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the C_AUTOMEDORD_MASTER table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class AutoMedOrdMasterData : DataSet
	{
		#region C_AUTOMEDORD_MASTER
		public const string C_AUTOMEDORD_MASTER_ITEMNO = "ITEMNO";
		public const string C_AUTOMEDORD_MASTER_MEDORDTYPE = "MEDORDTYPE";
		public const string C_AUTOMEDORD_MASTER_MEDORD = "MEDORD";
		public const string C_AUTOMEDORD_MASTER_FREQID = "FREQID";
		public const string C_AUTOMEDORD_MASTER_USAGEID = "USAGEID";
		public const string C_AUTOMEDORD_MASTER_CHILDREN = "CHILDREN";
		public const string C_AUTOMEDORD_MASTER_AUTOMEDORDID = "AUTOMEDORDID";
		public const string C_AUTOMEDORD_MASTER_OPERATORID = "OPERATORID";
		public const string C_AUTOMEDORD_MASTER_OWER = "OWER";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables, so an instance made through the serialization constructor
		/// leaves it null and its table is reached through Tables.
		/// </summary>
		DataTable table = null;

		public AutoMedOrdMasterData()
		{
			BuildDataTables();
		}

		protected AutoMedOrdMasterData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("C_AUTOMEDORD_MASTER");
			table.Columns.Add(C_AUTOMEDORD_MASTER_ITEMNO, typeof(string));
			table.Columns.Add(C_AUTOMEDORD_MASTER_MEDORDTYPE, typeof(string));
			table.Columns.Add(C_AUTOMEDORD_MASTER_MEDORD, typeof(string));
			table.Columns.Add(C_AUTOMEDORD_MASTER_FREQID, typeof(string));
			table.Columns.Add(C_AUTOMEDORD_MASTER_USAGEID, typeof(string));
			table.Columns.Add(C_AUTOMEDORD_MASTER_CHILDREN, typeof(string));
			table.Columns.Add(C_AUTOMEDORD_MASTER_AUTOMEDORDID, typeof(string));
			table.Columns.Add(C_AUTOMEDORD_MASTER_OPERATORID, typeof(string));
			table.Columns.Add(C_AUTOMEDORD_MASTER_OWER, typeof(string));
			// Columns are added in the order of the constants, so column ordinal 0 is ITEMNO and
			// ordinal 8 is OWER.
			Tables.Add(table);
		}
	}
}
