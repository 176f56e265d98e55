/*
 * Holds one T_RECKONACCOUNTCANCEL table of five columns in a serializable DataSet, built by the
 * public constructor through BuildDataTables. ENDSETTLEDATE and OPERATEDATE are DateTime columns
 * and the other three are strings, so rows must supply dates or DBNull for the first two.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_RECKONACCOUNTCANCEL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ReckonAccountCancelData : DataSet
	{
		#region T_RECKONACCOUNTCANCEL
		public const string T_RECKONACCOUNTCANCEL_ENDSETTLEDATE = "ENDSETTLEDATE";
		public const string T_RECKONACCOUNTCANCEL_OPERATEDATE = "OPERATEDATE";
		public const string T_RECKONACCOUNTCANCEL_OPERATORID = "OPERATORID";
		public const string T_RECKONACCOUNTCANCEL_RECKONACCOUNTTYPE = "RECKONACCOUNTTYPE";
		public const string T_RECKONACCOUNTCANCEL_SETTLEOPERATORID = "SETTLEOPERATORID";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field. It stays null in an instance made by the
		/// deserializing constructor.
		/// </summary>
		DataTable table = null;

		public ReckonAccountCancelData()
		{
			BuildDataTables();
		}

		protected ReckonAccountCancelData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_RECKONACCOUNTCANCEL");
			// A DateTime column keeps both the date and the time parts. A value assigned as a
			// string must parse as a date, or the assignment raises an exception.
			table.Columns.Add(T_RECKONACCOUNTCANCEL_ENDSETTLEDATE, typeof(DateTime));
			table.Columns.Add(T_RECKONACCOUNTCANCEL_OPERATEDATE, typeof(DateTime));
			table.Columns.Add(T_RECKONACCOUNTCANCEL_OPERATORID, typeof(string));
			table.Columns.Add(T_RECKONACCOUNTCANCEL_RECKONACCOUNTTYPE, typeof(string));
			table.Columns.Add(T_RECKONACCOUNTCANCEL_SETTLEOPERATORID, typeof(string));
			Tables.Add(table);
		}
	}
}
