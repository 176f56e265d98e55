/*
 * Builds a DataSet with a single table, E_PADNODE, of eight columns named by the public constants.
 * The public constructor creates it. Deserialized instances get their table from the stream
 * instead.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ErpPad
{
	/// <summary>
	/// Typed DataSet for the E_PADNODE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class PadNodeData : DataSet
	{
		#region E_PADNODE
		public const string E_PADNODE_NODEID = "NODEID";
		public const string E_PADNODE_NODENAME = "NODENAME";
		public const string E_PADNODE_NODETYPE = "NODETYPE";
		public const string E_PADNODE_APPLYITEM = "APPLYITEM";
		/// <summary>
		/// ALLOWNULL and ALLOWUSE are string columns, not Boolean, so each stores whatever flag
		/// text is written.
		/// </summary>
		public const string E_PADNODE_ALLOWNULL = "ALLOWNULL";
		public const string E_PADNODE_ALLOWUSE = "ALLOWUSE";
		public const string E_PADNODE_OPERATORID = "OPERATORID";
		public const string E_PADNODE_OPERATORDATE = "OPERATORDATE";
		#endregion

		DataTable table = null;

		public PadNodeData()
		{
			BuildDataTables();
		}

		protected PadNodeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("E_PADNODE");
			table.Columns.Add(E_PADNODE_NODEID, typeof(string));
			table.Columns.Add(E_PADNODE_NODENAME, typeof(string));
			table.Columns.Add(E_PADNODE_NODETYPE, typeof(string));
			table.Columns.Add(E_PADNODE_APPLYITEM, typeof(string));
			table.Columns.Add(E_PADNODE_ALLOWNULL, typeof(string));
			table.Columns.Add(E_PADNODE_ALLOWUSE, typeof(string));
			table.Columns.Add(E_PADNODE_OPERATORID, typeof(string));
			table.Columns.Add(E_PADNODE_OPERATORDATE, typeof(DateTime));
			// Makes this Tables[0]; a repeated call would throw DuplicateNameException.
			Tables.Add(table);
		}
	}
}
