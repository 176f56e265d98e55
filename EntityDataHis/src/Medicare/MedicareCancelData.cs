/*
 * Builds an in-memory DataSet holding one table, T_MEDICARE_CANCEL, whose eight columns are named
 * by the public constants so callers can index rows without literal strings. The public
 * constructor calls BuildDataTables, which creates the table, adds the typed columns and registers
 * it in Tables. The serialization constructor skips that step and lets the DataSet base restore
 * the tables from the stream.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the T_MEDICARE_CANCEL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedicareCancelData : DataSet
	{
		#region T_MEDICARE_CANCEL
		public const string T_MEDICARE_CANCEL_CHECKDATE = "CHECKDATE";
		public const string T_MEDICARE_CANCEL_CHECKOPERATORID = "CHECKOPERATORID";
		public const string T_MEDICARE_CANCEL_CREATEDATE = "CREATEDATE";
		public const string T_MEDICARE_CANCEL_CREATEOPERATORID = "CREATEOPERATORID";
		public const string T_MEDICARE_CANCEL_ENTERHOSDATE = "ENTERHOSDATE";
		public const string T_MEDICARE_CANCEL_INHOSID = "INHOSID";
		public const string T_MEDICARE_CANCEL_MARK = "MARK";
		public const string T_MEDICARE_CANCEL_PATIENTNAME = "PATIENTNAME";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables and left null after deserialization, so in that case reach
		/// the table through Tables["T_MEDICARE_CANCEL"].
		/// </summary>
		DataTable table = null;

		public MedicareCancelData()
		{
			BuildDataTables();
		}

		protected MedicareCancelData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_MEDICARE_CANCEL");
			table.Columns.Add(T_MEDICARE_CANCEL_CHECKDATE, typeof(DateTime));
			table.Columns.Add(T_MEDICARE_CANCEL_CHECKOPERATORID, typeof(string));
			table.Columns.Add(T_MEDICARE_CANCEL_CREATEDATE, typeof(DateTime));
			table.Columns.Add(T_MEDICARE_CANCEL_CREATEOPERATORID, typeof(string));
			table.Columns.Add(T_MEDICARE_CANCEL_ENTERHOSDATE, typeof(DateTime));
			table.Columns.Add(T_MEDICARE_CANCEL_INHOSID, typeof(string));
			table.Columns.Add(T_MEDICARE_CANCEL_MARK, typeof(string));
			table.Columns.Add(T_MEDICARE_CANCEL_PATIENTNAME, typeof(string));
			Tables.Add(table);
		}
	}
}
