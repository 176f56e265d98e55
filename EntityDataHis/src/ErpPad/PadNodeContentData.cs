/*
 * Builds a DataSet with one table, E_PADNODECONTENT, of eight columns named by the public
 * constants. The public constructor creates it. The serialization constructor leaves restoring
 * tables to DataSet.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ErpPad
{
	/// <summary>
	/// Typed DataSet for the E_PADNODECONTENT table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class PadNodeContentData : DataSet
	{
		#region E_PADNODECONTENT
		public const string E_PADNODECONTENT_EPADNODEID = "EPADNODEID";
		public const string E_PADNODECONTENT_EPADNODENAME = "EPADNODENAME";
		public const string E_PADNODECONTENT_EPADNODECONTENT = "EPADNODECONTENT";
		public const string E_PADNODECONTENT_EPADTYPE = "EPADTYPE";
		public const string E_PADNODECONTENT_INHOSID = "INHOSID";
		public const string E_PADNODECONTENT_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string E_PADNODECONTENT_OPERATORID = "OPERATORID";
		public const string E_PADNODECONTENT_OPERATORDATE = "OPERATORDATE";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this, so it is null after deserialization.
		/// </summary>
		DataTable table = null;

		public PadNodeContentData()
		{
			BuildDataTables();
		}

		protected PadNodeContentData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("E_PADNODECONTENT");
			table.Columns.Add(E_PADNODECONTENT_EPADNODEID, typeof(string));
			table.Columns.Add(E_PADNODECONTENT_EPADNODENAME, typeof(string));
			table.Columns.Add(E_PADNODECONTENT_EPADNODECONTENT, typeof(string));
			table.Columns.Add(E_PADNODECONTENT_EPADTYPE, typeof(string));
			table.Columns.Add(E_PADNODECONTENT_INHOSID, typeof(string));
			// CURRENTINHOSMARK is an int column, so row values must convert to Int32. OPERATORDATE
			// below is the only DateTime column.
			table.Columns.Add(E_PADNODECONTENT_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(E_PADNODECONTENT_OPERATORID, typeof(string));
			table.Columns.Add(E_PADNODECONTENT_OPERATORDATE, typeof(DateTime));
			// The table added here is Tables[0], the DataSet's only table.
			Tables.Add(table);
		}
	}
}
