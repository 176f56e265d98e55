/*
 * Holds rows of S_INSURER in a DataSet whose one table has six string columns. The public
 * constructor creates that table through BuildDataTables and adds it to Tables. The protected
 * constructor serves deserialization, where DataSet restores the tables from SerializationInfo
 * without calling BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the S_INSURER table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InsurerData : DataSet
	{
		#region S_INSURER
		/// <summary>
		/// These names are used both when the columns are created and when rows are indexed, so a
		/// row lookup with any other spelling does not match a column defined here.
		/// </summary>
		public const string S_INSURER_INSURERID = "INSURERID";
		public const string S_INSURER_CODENO = "CODENO";
		public const string S_INSURER_SPELLNO = "SPELLNO";
		public const string S_INSURER_CUSTOMNO = "CUSTOMNO";
		public const string S_INSURER_STROKENO = "STROKENO";
		public const string S_INSURER_INSURER = "INSURER";
		#endregion

		DataTable table = null;

		public InsurerData()
		{
			BuildDataTables();
		}

		protected InsurerData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("S_INSURER");
			table.Columns.Add(S_INSURER_INSURERID, typeof(string));
			table.Columns.Add(S_INSURER_CODENO, typeof(string));
			table.Columns.Add(S_INSURER_SPELLNO, typeof(string));
			table.Columns.Add(S_INSURER_CUSTOMNO, typeof(string));
			table.Columns.Add(S_INSURER_STROKENO, typeof(string));
			table.Columns.Add(S_INSURER_INSURER, typeof(string));
			Tables.Add(table);
		}
	}
}
