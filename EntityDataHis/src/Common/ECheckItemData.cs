/*
 * Defines a one-table DataSet for E_CHECKITEM rows, built at construction with eleven text columns
 * whose names are also published as constants for row indexing. A deserialized instance gets its
 * tables from the serialization data rather than from BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the E_CHECKITEM table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class ECheckItemData : DataSet
	{
		#region E_CHECKITEM
		public const string E_CHECKITEM_CHECKITEM = "CHECKITEM";
		public const string E_CHECKITEM_CHECKITEMID = "CHECKITEMID";
		public const string E_CHECKITEM_CHECKITEMNAME = "CHECKITEMNAME";
		public const string E_CHECKITEM_CHECKITEMTYPE = "CHECKITEMTYPE";
		public const string E_CHECKITEM_FILEPATH = "FILEPATH";
		public const string E_CHECKITEM_CHECKITEMMARK = "CHECKITEMMARK";
		public const string E_CHECKITEM_CODENO = "CODENO";
		public const string E_CHECKITEM_SPELLNO = "SPELLNO";
		public const string E_CHECKITEM_STROKENO = "STROKENO";
		public const string E_CHECKITEM_CUSTOMNO = "CUSTOMNO";
		public const string E_CHECKITEM_USEAREA = "USEAREA";
		#endregion

		/// <summary>
		/// Assigned only in BuildDataTables, so it stays null when the instance comes from
		/// deserialization.
		/// </summary>
		DataTable table = null;

		public ECheckItemData()
		{
			BuildDataTables();
		}

		protected ECheckItemData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Every column is a string and no key or constraint is set, so rows with equal
			// CHECKITEMID values can coexist and any column may hold DBNull.
			table = new DataTable("E_CHECKITEM");
			table.Columns.Add(E_CHECKITEM_CHECKITEM, typeof(string));
			table.Columns.Add(E_CHECKITEM_CHECKITEMID, typeof(string));
			table.Columns.Add(E_CHECKITEM_CHECKITEMNAME, typeof(string));
			table.Columns.Add(E_CHECKITEM_CHECKITEMTYPE, typeof(string));
			table.Columns.Add(E_CHECKITEM_FILEPATH, typeof(string));
			table.Columns.Add(E_CHECKITEM_CHECKITEMMARK, typeof(string));
			table.Columns.Add(E_CHECKITEM_CODENO, typeof(string));
			table.Columns.Add(E_CHECKITEM_SPELLNO, typeof(string));
			table.Columns.Add(E_CHECKITEM_STROKENO, typeof(string));
			table.Columns.Add(E_CHECKITEM_CUSTOMNO, typeof(string));
			table.Columns.Add(E_CHECKITEM_USEAREA, typeof(string));
			// Column ordinals follow the Add order above (CHECKITEM is 0, USEAREA is 10), so code
			// that reads columns by index breaks if this order changes.
			Tables.Add(table);
		}
	}
}
