/*
 * Builds an in-memory schema for the E_PADTEMPLATE table. The public constructor creates one
 * DataTable with fifteen columns, named by the constants, and adds it to the DataSet. The
 * deserialization constructor restores tables from the stream without rebuilding them. APPTIME and
 * AUDITTIME are DateTime columns, and the other thirteen are strings.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the E_PADTEMPLATE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class EPadTemplateData : DataSet
	{
		#region E_PADTEMPLATE
		public const string E_PADTEMPLATE_COMMENTARY = "COMMENTARY";
		public const string E_PADTEMPLATE_FILENAME = "FILENAME";
		public const string E_PADTEMPLATE_FILEPATH = "FILEPATH";
		public const string E_PADTEMPLATE_OWNERID = "OWNERID";
		public const string E_PADTEMPLATE_PADNAMEID = "PADNAMEID";
		public const string E_PADTEMPLATE_PADOFFICEID = "PADOFFICEID";
		public const string E_PADTEMPLATE_TEMPLATEID = "TEMPLATEID";
		public const string E_PADTEMPLATE_TEMPLATENAME = "TEMPLATENAME";
		public const string E_PADTEMPLATE_TEMPLATETYPE = "TEMPLATETYPE";
		public const string E_PADTEMPLATE_APPOPERATORID = "APPOPERATORID";
		public const string E_PADTEMPLATE_APPTIME = "APPTIME";
		public const string E_PADTEMPLATE_STATUS = "STATUS";
		public const string E_PADTEMPLATE_AUDITOPERATOR = "AUDITOPERATOR";
		public const string E_PADTEMPLATE_AUDITTIME = "AUDITTIME";
		public const string E_PADTEMPLATE_AUDITOPINION = "AUDITOPINION";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field, so a deserialized instance leaves it null and
		/// its table must be read through Tables["E_PADTEMPLATE"].
		/// </summary>
		DataTable table = null;

		public EPadTemplateData()
		{
			BuildDataTables();
		}

		protected EPadTemplateData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// No primary key is declared, so two rows with the same TEMPLATEID can coexist and
			// Rows.Find cannot be used on this table.
			table = new DataTable("E_PADTEMPLATE");
			table.Columns.Add(E_PADTEMPLATE_COMMENTARY, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_FILENAME, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_FILEPATH, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_OWNERID, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_PADNAMEID, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_PADOFFICEID, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_TEMPLATEID, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_TEMPLATENAME, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_TEMPLATETYPE, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_APPOPERATORID, typeof(string));
			// Typed as DateTime, so an absent time is held as DBNull.Value, and any value stored
			// here must convert to a DateTime.
			table.Columns.Add(E_PADTEMPLATE_APPTIME, typeof(DateTime));
			table.Columns.Add(E_PADTEMPLATE_STATUS, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_AUDITOPERATOR, typeof(string));
			table.Columns.Add(E_PADTEMPLATE_AUDITTIME, typeof(DateTime));
			table.Columns.Add(E_PADTEMPLATE_AUDITOPINION, typeof(string));
			Tables.Add(table);
		}
	}
}
