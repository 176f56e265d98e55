/*
 * Builds a DataSet with one DataTable, E_PADRECORD_LEND, of ten columns named by the public
 * constants. The public constructor builds it. The serialization constructor restores the tables
 * from the stream without rebuilding them.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ErpPad
{
	/// <summary>
	/// Typed DataSet for the E_PADRECORD_LEND table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class EPadRecordLendData : DataSet
	{
		#region E_PADRECORD_LEND
		public const string E_PADRECORD_LEND_APPLYTIME = "APPLYTIME";
		public const string E_PADRECORD_LEND_INHOSID = "INHOSID";
		public const string E_PADRECORD_LEND_INHOSTIMES = "INHOSTIMES";
		public const string E_PADRECORD_LEND_LENDDOCTORID = "LENDDOCTORID";
		public const string E_PADRECORD_LEND_LENDOFFICEID = "LENDOFFICEID";
		public const string E_PADRECORD_LEND_LENDTIME = "LENDTIME";
		public const string E_PADRECORD_LEND_OPERATORID = "OPERATORID";
		public const string E_PADRECORD_LEND_OVERTIME = "OVERTIME";
		public const string E_PADRECORD_LEND_REMARK = "REMARK";
		public const string E_PADRECORD_LEND_STATE = "STATE";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables, so it stays null on instances created by
		/// deserialization.
		/// </summary>
		DataTable table = null;

		public EPadRecordLendData()
		{
			BuildDataTables();
		}

		protected EPadRecordLendData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("E_PADRECORD_LEND");
			// APPLYTIME, LENDTIME and OVERTIME are DateTime columns. An empty cell holds DBNull,
			// not the DateTime.MinValue the EntityBase classes use.
			table.Columns.Add(E_PADRECORD_LEND_APPLYTIME, typeof(DateTime));
			table.Columns.Add(E_PADRECORD_LEND_INHOSID, typeof(string));
			table.Columns.Add(E_PADRECORD_LEND_INHOSTIMES, typeof(int));
			table.Columns.Add(E_PADRECORD_LEND_LENDDOCTORID, typeof(string));
			table.Columns.Add(E_PADRECORD_LEND_LENDOFFICEID, typeof(string));
			table.Columns.Add(E_PADRECORD_LEND_LENDTIME, typeof(DateTime));
			table.Columns.Add(E_PADRECORD_LEND_OPERATORID, typeof(string));
			table.Columns.Add(E_PADRECORD_LEND_OVERTIME, typeof(DateTime));
			table.Columns.Add(E_PADRECORD_LEND_REMARK, typeof(string));
			// STATE and INHOSTIMES are the two int columns, so values written to them must convert
			// to Int32.
			table.Columns.Add(E_PADRECORD_LEND_STATE, typeof(int));
			Tables.Add(table);
		}
	}
}
