/*
 * Builds an in-memory DataSet with one table, P_LEAVELEECHDOMCHANGE_RECORD, made of seven typed
 * columns whose names are exposed as constants, so callers and data access code index rows by the
 * same strings. The public constructor builds the table. The serialization constructor leaves the
 * DataSet base to restore the tables from the stream.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the P_LEAVELEECHDOMCHANGE_RECORD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class LeaveLeechdomChangeRecordData : DataSet
	{
		#region P_LEAVELEECHDOMCHANGE_RECORD
		public const string P_LEAVELEECHDOMCHANGE_RECORD_BALANCEMONEY = "BALANCEMONEY";
		public const string P_LEAVELEECHDOMCHANGE_RECORD_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string P_LEAVELEECHDOMCHANGE_RECORD_INHOSID = "INHOSID";
		public const string P_LEAVELEECHDOMCHANGE_RECORD_NEWLEECHDOMNO = "NEWLEECHDOMNO";
		public const string P_LEAVELEECHDOMCHANGE_RECORD_OLDLEECHDOMNO = "OLDLEECHDOMNO";
		public const string P_LEAVELEECHDOMCHANGE_RECORD_OPERATEDATE = "OPERATEDATE";
		public const string P_LEAVELEECHDOMCHANGE_RECORD_OPERATORID = "OPERATORID";
		#endregion

		/// <summary>
		/// Holds the table built by BuildDataTables. It stays null on a deserialized instance,
		/// where the table is reached only through Tables.
		/// </summary>
		DataTable table = null;

		public LeaveLeechdomChangeRecordData()
		{
			BuildDataTables();
		}

		protected LeaveLeechdomChangeRecordData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("P_LEAVELEECHDOMCHANGE_RECORD");
			// BALANCEMONEY is the only decimal column and OPERATEDATE the only DateTime column;
			// the other five columns hold text.
			table.Columns.Add(P_LEAVELEECHDOMCHANGE_RECORD_BALANCEMONEY, typeof(decimal));
			table.Columns.Add(P_LEAVELEECHDOMCHANGE_RECORD_DETAILACCOUNTID, typeof(string));
			table.Columns.Add(P_LEAVELEECHDOMCHANGE_RECORD_INHOSID, typeof(string));
			table.Columns.Add(P_LEAVELEECHDOMCHANGE_RECORD_NEWLEECHDOMNO, typeof(string));
			table.Columns.Add(P_LEAVELEECHDOMCHANGE_RECORD_OLDLEECHDOMNO, typeof(string));
			table.Columns.Add(P_LEAVELEECHDOMCHANGE_RECORD_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(P_LEAVELEECHDOMCHANGE_RECORD_OPERATORID, typeof(string));
			// No primary key is set, so duplicate rows are accepted and Rows.Find throws
			// MissingPrimaryKeyException.
			Tables.Add(table);
		}
	}
}
