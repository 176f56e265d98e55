/*
 * Builds a DataSet with one two-column text table, P_WEBLEECHDOMCHANGE, pairing an old number with
 * a new one; the constants name both columns.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the P_WEBLEECHDOMCHANGE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class WebLeechdomChangeData : DataSet
	{
		#region P_WEBLEECHDOMCHANGE
		public const string P_WEBLEECHDOMCHANGE_NEWWETNO = "NEWWETNO";
		public const string P_WEBLEECHDOMCHANGE_OLDWETNO = "OLDWETNO";
		#endregion

		DataTable table = null;

		public WebLeechdomChangeData()
		{
			BuildDataTables();
		}

		protected WebLeechdomChangeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("P_WEBLEECHDOMCHANGE");
			table.Columns.Add(P_WEBLEECHDOMCHANGE_NEWWETNO, typeof(string));
			table.Columns.Add(P_WEBLEECHDOMCHANGE_OLDWETNO, typeof(string));
			// No key is set, so the same OLDWETNO may appear in several rows.
			Tables.Add(table);
		}
	}
}
