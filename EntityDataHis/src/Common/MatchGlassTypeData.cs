/*
 * Lays out T_MATCH_GLASS_TYPE as a DataSet with one table: an int MATCHGLASSTYPEID followed by
 * five string columns. The public constructor builds and registers the table. The protected
 * constructor is the deserialization entry, where DataSet restores the tables and BuildDataTables
 * is not called.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_MATCH_GLASS_TYPE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MatchGlassTypeData : DataSet
	{
		#region T_MATCH_GLASS_TYPE
		public const string T_MATCH_GLASS_TYPE_MATCHGLASSTYPEID = "MATCHGLASSTYPEID";
		public const string T_MATCH_GLASS_TYPE_MATCHGLASSTYPENAME = "MATCHGLASSTYPENAME";
		public const string T_MATCH_GLASS_TYPE_CODENO = "CODENO";
		public const string T_MATCH_GLASS_TYPE_SPELLNO = "SPELLNO";
		public const string T_MATCH_GLASS_TYPE_CUSTOMNO = "CUSTOMNO";
		public const string T_MATCH_GLASS_TYPE_STROKENO = "STROKENO";
		#endregion

		DataTable table = null;

		public MatchGlassTypeData()
		{
			BuildDataTables();
		}

		protected MatchGlassTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_MATCH_GLASS_TYPE");
			// Unlike the other columns, this one is int, so any value set on it must convert to
			// Int32. Assigning "12" stores 12, while "abc" throws. DBNull is still accepted
			// because AllowDBNull defaults to true.
			table.Columns.Add(T_MATCH_GLASS_TYPE_MATCHGLASSTYPEID, typeof(int));
			table.Columns.Add(T_MATCH_GLASS_TYPE_MATCHGLASSTYPENAME, typeof(string));
			table.Columns.Add(T_MATCH_GLASS_TYPE_CODENO, typeof(string));
			table.Columns.Add(T_MATCH_GLASS_TYPE_SPELLNO, typeof(string));
			table.Columns.Add(T_MATCH_GLASS_TYPE_CUSTOMNO, typeof(string));
			table.Columns.Add(T_MATCH_GLASS_TYPE_STROKENO, typeof(string));
			Tables.Add(table);
		}
	}
}
