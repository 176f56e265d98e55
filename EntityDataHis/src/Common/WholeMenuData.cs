/*
 * Builds an empty in-memory T_WHOLEMENU table of nine columns, including NODEID and PARENTNODE,
 * for code that fills and reads it by the column constants. The serialization constructor restores
 * the contents through the base DataSet instead of building the table.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_WHOLEMENU table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class WholeMenuData : DataSet
	{
		#region T_WHOLEMENU
		public const string T_WHOLEMENU_NODEID = "NODEID";
		public const string T_WHOLEMENU_NODENAME = "NODENAME";
		public const string T_WHOLEMENU_PARENTNODE = "PARENTNODE";
		public const string T_WHOLEMENU_ISENDNODE = "ISENDNODE";
		public const string T_WHOLEMENU_PLUGINID = "PLUGINID";
		public const string T_WHOLEMENU_COMMENTARY = "COMMENTARY";
		public const string T_WHOLEMENU_IMAGE = "IMAGE";
		public const string T_WHOLEMENU_DISPORDER = "DISPORDER";
		public const string T_WHOLEMENU_TYPE = "TYPE";
		#endregion

		/// <summary>
		/// Null on a deserialized instance, because only BuildDataTables sets it.
		/// </summary>
		DataTable table = null;

		public WholeMenuData()
		{
			BuildDataTables();
		}

		protected WholeMenuData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_WHOLEMENU");
			table.Columns.Add(T_WHOLEMENU_NODEID, typeof(string));
			table.Columns.Add(T_WHOLEMENU_NODENAME, typeof(string));
			table.Columns.Add(T_WHOLEMENU_PARENTNODE, typeof(string));
			table.Columns.Add(T_WHOLEMENU_ISENDNODE, typeof(string));
			table.Columns.Add(T_WHOLEMENU_PLUGINID, typeof(string));
			table.Columns.Add(T_WHOLEMENU_COMMENTARY, typeof(string));
			// IMAGE holds raw bytes, and every other column, DISPORDER and ISENDNODE included, is
			// a string. Sorting by DISPORDER therefore compares text, so "10" comes before "9".
			table.Columns.Add(T_WHOLEMENU_IMAGE, typeof(byte[]));
			table.Columns.Add(T_WHOLEMENU_DISPORDER, typeof(string));
			table.Columns.Add(T_WHOLEMENU_TYPE, typeof(string));
			Tables.Add(table);
		}
	}
}
