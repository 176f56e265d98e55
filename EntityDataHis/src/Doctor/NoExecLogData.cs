/*
 * Gives a DataSet one table, C_NOEXECLOG, with six columns named by the constants and typed in
 * BuildDataTables. Only the default constructor builds this schema; deserialization restores it
 * through the DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Doctor
{
	/// <summary>
	/// Typed DataSet for the C_NOEXECLOG table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class NoExecLogData : DataSet
	{
		#region C_NOEXECLOG
		public const string C_NOEXECLOG_PARENTNO = "PARENTNO";
		public const string C_NOEXECLOG_CHILDNO = "CHILDNO";
		public const string C_NOEXECLOG_INHOSID = "INHOSID";
		public const string C_NOEXECLOG_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string C_NOEXECLOG_EXECDATE = "EXECDATE";
		public const string C_NOEXECLOG_DIAGNOSEID = "DIAGNOSEID";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables, so it stays null on the deserialization path.
		/// </summary>
		DataTable table = null;

		public NoExecLogData()
		{
			BuildDataTables();
		}

		protected NoExecLogData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("C_NOEXECLOG");
			table.Columns.Add(C_NOEXECLOG_PARENTNO, typeof(int));
			table.Columns.Add(C_NOEXECLOG_CHILDNO, typeof(int));
			table.Columns.Add(C_NOEXECLOG_INHOSID, typeof(string));
			table.Columns.Add(C_NOEXECLOG_CURRENTINHOSMARK, typeof(int));
			// No key or constraint is defined, so several rows with the same PARENTNO, CHILDNO and
			// EXECDATE can sit side by side in the table.
			table.Columns.Add(C_NOEXECLOG_EXECDATE, typeof(DateTime));
			table.Columns.Add(C_NOEXECLOG_DIAGNOSEID, typeof(string));
			Tables.Add(table);
		}
	}
}
