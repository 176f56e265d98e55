/*
 * Builds a DataSet with a single table, E_MSGTEMPLATE, of six string columns named by the public
 * constants. The public constructor creates it, and deserialization restores it without calling
 * BuildDataTables.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.ErpPad
{
	/// <summary>
	/// Typed DataSet for the E_MSGTEMPLATE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MsgTemplateData : DataSet
	{
		#region E_MSGTEMPLATE
		/// <summary>
		/// CODENO, SPELLNO and STROKENO are string columns like the others, so values are stored as
		/// given text.
		/// </summary>
		public const string E_MSGTEMPLATE_CODENO = "CODENO";
		public const string E_MSGTEMPLATE_CONTENT = "CONTENT";
		public const string E_MSGTEMPLATE_OWER = "OWER";
		public const string E_MSGTEMPLATE_SPELLNO = "SPELLNO";
		public const string E_MSGTEMPLATE_STROKENO = "STROKENO";
		public const string E_MSGTEMPLATE_TEMPLATEID = "TEMPLATEID";
		#endregion

		DataTable table = null;

		public MsgTemplateData()
		{
			BuildDataTables();
		}

		protected MsgTemplateData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("E_MSGTEMPLATE");
			table.Columns.Add(E_MSGTEMPLATE_CODENO, typeof(string));
			table.Columns.Add(E_MSGTEMPLATE_CONTENT, typeof(string));
			table.Columns.Add(E_MSGTEMPLATE_OWER, typeof(string));
			table.Columns.Add(E_MSGTEMPLATE_SPELLNO, typeof(string));
			table.Columns.Add(E_MSGTEMPLATE_STROKENO, typeof(string));
			table.Columns.Add(E_MSGTEMPLATE_TEMPLATEID, typeof(string));
			// Registers the table as Tables[0]; a second call on the same instance would throw
			// DuplicateNameException.
			Tables.Add(table);
		}
	}
}
