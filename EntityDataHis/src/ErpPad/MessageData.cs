/*
 * Builds a DataSet with a single table, E_MESSAGE, of nine columns named by the public constants.
 * Only the public constructor builds it; the serialization constructor restores it from the
 * stream.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ErpPad
{
	/// <summary>
	/// Typed DataSet for the E_MESSAGE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MessageData : DataSet
	{
		#region E_MESSAGE
		public const string E_MESSAGE_CONTENT = "CONTENT";
		public const string E_MESSAGE_FROMER = "FROMER";
		/// <summary>
		/// ISREADED is a string column, not Boolean, so a row holds whatever text is stored there.
		/// </summary>
		public const string E_MESSAGE_ISREADED = "ISREADED";
		public const string E_MESSAGE_MESSAGEID = "MESSAGEID";
		public const string E_MESSAGE_RECEIVER = "RECEIVER";
		public const string E_MESSAGE_RECONTENT = "RECONTENT";
		public const string E_MESSAGE_RESENDTIME = "RESENDTIME";
		public const string E_MESSAGE_SENDTIME = "SENDTIME";
		public const string E_MESSAGE_ID = "ID";
		#endregion

		/// <summary>
		/// Null on deserialized instances, since only BuildDataTables assigns it.
		/// </summary>
		DataTable table = null;

		public MessageData()
		{
			BuildDataTables();
		}

		protected MessageData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("E_MESSAGE");
			table.Columns.Add(E_MESSAGE_CONTENT, typeof(string));
			table.Columns.Add(E_MESSAGE_FROMER, typeof(string));
			table.Columns.Add(E_MESSAGE_ISREADED, typeof(string));
			table.Columns.Add(E_MESSAGE_MESSAGEID, typeof(string));
			table.Columns.Add(E_MESSAGE_RECEIVER, typeof(string));
			table.Columns.Add(E_MESSAGE_RECONTENT, typeof(string));
			// RESENDTIME and SENDTIME are the only DateTime columns; unset cells hold DBNull.
			table.Columns.Add(E_MESSAGE_RESENDTIME, typeof(DateTime));
			table.Columns.Add(E_MESSAGE_SENDTIME, typeof(DateTime));
			table.Columns.Add(E_MESSAGE_ID, typeof(string));
			Tables.Add(table);
		}
	}
}
