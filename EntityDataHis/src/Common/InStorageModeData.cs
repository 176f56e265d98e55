/*
 * Defines the T_INSTORAGE_MODE table layout as a single-table DataSet with six string columns,
 * named by the constants in the region. BuildDataTables is called only from the public
 * constructor. After deserialization the base DataSet supplies the tables and the private table
 * field stays null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_INSTORAGE_MODE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InStorageModeData : DataSet
	{
		#region T_INSTORAGE_MODE
		public const string T_INSTORAGE_MODE_INSTORAGEMODEID = "INSTORAGEMODEID";
		public const string T_INSTORAGE_MODE_CODENO = "CODENO";
		public const string T_INSTORAGE_MODE_SPELLNO = "SPELLNO";
		public const string T_INSTORAGE_MODE_CUSTOMNO = "CUSTOMNO";
		public const string T_INSTORAGE_MODE_STROKENO = "STROKENO";
		public const string T_INSTORAGE_MODE_INSTORAGEMODE = "INSTORAGEMODE";
		#endregion

		DataTable table = null;

		public InStorageModeData()
		{
			BuildDataTables();
		}

		protected InStorageModeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_INSTORAGE_MODE");
			table.Columns.Add(T_INSTORAGE_MODE_INSTORAGEMODEID, typeof(string));
			table.Columns.Add(T_INSTORAGE_MODE_CODENO, typeof(string));
			table.Columns.Add(T_INSTORAGE_MODE_SPELLNO, typeof(string));
			table.Columns.Add(T_INSTORAGE_MODE_CUSTOMNO, typeof(string));
			table.Columns.Add(T_INSTORAGE_MODE_STROKENO, typeof(string));
			table.Columns.Add(T_INSTORAGE_MODE_INSTORAGEMODE, typeof(string));
			// Until this line the table is detached, so Tables["T_INSTORAGE_MODE"] or Tables[0]
			// would not find it. Attaching it last means callers only ever see it with all six
			// columns in place.
			Tables.Add(table);
		}
	}
}
