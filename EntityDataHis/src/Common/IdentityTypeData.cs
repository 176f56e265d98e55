/*
 * Builds an in-memory schema for one table, T_IDENTITYTYPE, as a DataSet subclass so its rows can
 * be filled, passed around and serialized as a unit. The public constructor calls BuildDataTables,
 * which creates the table, adds six string columns named by the constants and registers it in
 * Tables. The serialization constructor instead lets DataSet restore the tables from the stream.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_IDENTITYTYPE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class IdentityTypeData : DataSet
	{
		#region T_IDENTITYTYPE
		/// <summary>
		/// Each constant is the exact column name used both to create the column and to index rows,
		/// so changing a value here changes what every caller reads and writes.
		/// </summary>
		public const string T_IDENTITYTYPE_IDENTITYID = "IDENTITYID";
		public const string T_IDENTITYTYPE_IDENTITYNAME = "IDENTITYNAME";
		public const string T_IDENTITYTYPE_SPELLNO = "SPELLNO";
		public const string T_IDENTITYTYPE_CUSTOMNO = "CUSTOMNO";
		public const string T_IDENTITYTYPE_CODENO = "CODENO";
		public const string T_IDENTITYTYPE_STROKENO = "STROKENO";
		#endregion

		DataTable table = null;

		public IdentityTypeData()
		{
			BuildDataTables();
		}

		protected IdentityTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_IDENTITYTYPE");
			table.Columns.Add(T_IDENTITYTYPE_IDENTITYID, typeof(string));
			table.Columns.Add(T_IDENTITYTYPE_IDENTITYNAME, typeof(string));
			table.Columns.Add(T_IDENTITYTYPE_SPELLNO, typeof(string));
			table.Columns.Add(T_IDENTITYTYPE_CUSTOMNO, typeof(string));
			table.Columns.Add(T_IDENTITYTYPE_CODENO, typeof(string));
			table.Columns.Add(T_IDENTITYTYPE_STROKENO, typeof(string));
			Tables.Add(table);
		}
	}
}
