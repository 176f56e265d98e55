/*
 * Builds an in-memory DataSet with one empty table, T_CODEXNODESLEVEL, holding three string
 * columns named by the public constants; the parameterless constructor builds it, and the
 * serialization constructor leaves that to the DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_CODEXNODESLEVEL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class CodexNodesLevelData : DataSet
	{
		#region T_CODEXNODESLEVEL
		public const string T_CODEXNODESLEVEL_NODELEVEL = "NODELEVEL";
		public const string T_CODEXNODESLEVEL_NODETYPE = "NODETYPE";
		public const string T_CODEXNODESLEVEL_TYPELENGTH = "TYPELENGTH";
		#endregion

		DataTable table = null;

		public CodexNodesLevelData()
		{
			BuildDataTables();
		}

		protected CodexNodesLevelData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_CODEXNODESLEVEL");
			table.Columns.Add(T_CODEXNODESLEVEL_NODELEVEL, typeof(string));
			table.Columns.Add(T_CODEXNODESLEVEL_NODETYPE, typeof(string));
			// TYPELENGTH is string-typed, so any length read from a row is text and has to be
			// parsed before use as a number.
			table.Columns.Add(T_CODEXNODESLEVEL_TYPELENGTH, typeof(string));
			Tables.Add(table);
		}
	}
}
