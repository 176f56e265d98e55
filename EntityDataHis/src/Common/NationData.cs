/*
 * Builds a serializable DataSet holding one T_NATION table with six string columns named by the
 * public constants, so callers fill and read rows through those constants instead of literal
 * names. The public constructor creates the table, and the deserializing constructor leaves
 * restoring it to the DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_NATION table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class NationData : DataSet
	{
		#region T_NATION
		public const string T_NATION_NATIONID = "NATIONID";
		public const string T_NATION_CODENO = "CODENO";
		public const string T_NATION_SPEELNO = "SPEELNO";
		public const string T_NATION_CUSTOMNO = "CUSTOMNO";
		public const string T_NATION_STROKENO = "STROKENO";
		public const string T_NATION_NATION = "NATION";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field, and nothing else here reads it. In an instance
		/// made by the deserializing constructor it stays null, because that constructor never
		/// calls BuildDataTables.
		/// </summary>
		DataTable table = null;

		public NationData()
		{
			BuildDataTables();
		}

		protected NationData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_NATION");
			table.Columns.Add(T_NATION_NATIONID, typeof(string));
			table.Columns.Add(T_NATION_CODENO, typeof(string));
			table.Columns.Add(T_NATION_SPEELNO, typeof(string));
			table.Columns.Add(T_NATION_CUSTOMNO, typeof(string));
			table.Columns.Add(T_NATION_STROKENO, typeof(string));
			table.Columns.Add(T_NATION_NATION, typeof(string));
			Tables.Add(table);
		}
	}
}
