/*
 * Builds a DataSet holding one DataTable, E_PADQUALITYCTRL_DETAIL, with eighteen columns whose
 * names are the public constants. The public constructor creates the table. The serialization
 * constructor lets DataSet restore tables and rows from the stream and does not call
 * BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ErpPad
{
	/// <summary>
	/// Typed DataSet for the E_PADQUALITYCTRL_DETAIL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class EPadQualityCtrlDetailData : DataSet
	{
		#region E_PADQUALITYCTRL_DETAIL
		/// <summary>
		/// Each constant's value is the exact column name added in BuildDataTables, so changing a
		/// value renames that column.
		/// </summary>
		public const string E_PADQUALITYCTRL_DETAIL_INHOSID = "INHOSID";
		public const string E_PADQUALITYCTRL_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string E_PADQUALITYCTRL_DETAIL_INHOSTIMES = "INHOSTIMES";
		public const string E_PADQUALITYCTRL_DETAIL_DIAGNOSEID = "DIAGNOSEID";
		public const string E_PADQUALITYCTRL_DETAIL_VISITTIMES = "VISITTIMES";
		public const string E_PADQUALITYCTRL_DETAIL_ENTERHOSOFFICEID = "ENTERHOSOFFICEID";
		public const string E_PADQUALITYCTRL_DETAIL_INHOSOFFICEID = "INHOSOFFICEID";
		public const string E_PADQUALITYCTRL_DETAIL_CHARGEDOCTOR = "CHARGEDOCTOR";
		public const string E_PADQUALITYCTRL_DETAIL_CLINICDOCTOR = "CLINICDOCTOR";
		public const string E_PADQUALITYCTRL_DETAIL_QUESTIONTYPE = "QUESTIONTYPE";
		public const string E_PADQUALITYCTRL_DETAIL_QUESTIONMSGID = "QUESTIONMSGID";
		public const string E_PADQUALITYCTRL_DETAIL_QUESTIONMSGNAME = "QUESTIONMSGNAME";
		public const string E_PADQUALITYCTRL_DETAIL_ISSUEDBY = "ISSUEDBY";
		public const string E_PADQUALITYCTRL_DETAIL_ISSUEDDATE = "ISSUEDDATE";
		public const string E_PADQUALITYCTRL_DETAIL_MSGSTATUS = "MSGSTATUS";
		public const string E_PADQUALITYCTRL_DETAIL_ASKMEGDATE = "ASKMEGDATE";
		/// <summary>
		/// QESTIONLEAVEL, like ASKMEGDATE, is spelled exactly as the column it names.
		/// </summary>
		public const string E_PADQUALITYCTRL_DETAIL_QESTIONLEAVEL = "QESTIONLEAVEL";
		public const string E_PADQUALITYCTRL_DETAIL_QUESTIONCONTENT = "QUESTIONCONTENT";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables; on a deserialized instance it stays null, and the table is
		/// reached through Tables.
		/// </summary>
		DataTable table = null;

		public EPadQualityCtrlDetailData()
		{
			BuildDataTables();
		}

		protected EPadQualityCtrlDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// The order here fixes ItemArray and index positions, for example INHOSID at 0 and
		/// CURRENTINHOSMARK at 1. AllowDBNull is left at its default, so every column accepts
		/// DBNull.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("E_PADQUALITYCTRL_DETAIL");
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_INHOSID, typeof(string));
			// An int column: assigning text that does not convert to Int32 throws when the row
			// value is set.
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_INHOSTIMES, typeof(int));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_DIAGNOSEID, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_VISITTIMES, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_ENTERHOSOFFICEID, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_INHOSOFFICEID, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_CHARGEDOCTOR, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_CLINICDOCTOR, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_QUESTIONTYPE, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_QUESTIONMSGID, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_QUESTIONMSGNAME, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_ISSUEDBY, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_ISSUEDDATE, typeof(DateTime));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_MSGSTATUS, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_ASKMEGDATE, typeof(DateTime));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_QESTIONLEAVEL, typeof(string));
			table.Columns.Add(E_PADQUALITYCTRL_DETAIL_QUESTIONCONTENT, typeof(string));
			// Makes this the DataSet's only table, Tables[0]. A second call would throw
			// DuplicateNameException, so it runs once per instance.
			Tables.Add(table);
		}
	}
}
