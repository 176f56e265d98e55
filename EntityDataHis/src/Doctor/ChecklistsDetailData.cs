/*
 * Gives a DataSet one table, H_CHECKLISTSDETAIL, with four string columns named by the constants.
 * The default constructor builds it, and the serialization constructor leaves the restore to the
 * DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// Typed DataSet for the H_CHECKLISTSDETAIL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ChecklistsDetailData : DataSet
	{
		#region H_CHECKLISTSDETAIL
		public const string H_CHECKLISTSDETAIL_CHECKLISTNO = "CHECKLISTNO";
		public const string H_CHECKLISTSDETAIL_DETAILSERIALNUM = "DETAILSERIALNUM";
		public const string H_CHECKLISTSDETAIL_CHECKNODENAME = "CHECKNODENAME";
		public const string H_CHECKLISTSDETAIL_CHECKNODECONTENT = "CHECKNODECONTENT";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables, so it stays null when the instance comes from the
		/// serialization constructor.
		/// </summary>
		DataTable table = null;

		public ChecklistsDetailData()
		{
			BuildDataTables();
		}

		protected ChecklistsDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_CHECKLISTSDETAIL");
			table.Columns.Add(H_CHECKLISTSDETAIL_CHECKLISTNO, typeof(string));
			// DETAILSERIALNUM is typed string, so its values compare as text: "10" sorts before
			// "9".
			table.Columns.Add(H_CHECKLISTSDETAIL_DETAILSERIALNUM, typeof(string));
			table.Columns.Add(H_CHECKLISTSDETAIL_CHECKNODENAME, typeof(string));
			table.Columns.Add(H_CHECKLISTSDETAIL_CHECKNODECONTENT, typeof(string));
			Tables.Add(table);
		}
	}
}
