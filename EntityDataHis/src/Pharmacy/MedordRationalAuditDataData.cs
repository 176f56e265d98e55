/*
 * Builds a DataSet holding one table, H_MEDORDAUDITL_RECORD, with eight typed columns named by the
 * constants above. The public constructor creates the table; deserialization restores it through
 * the DataSet base. The class name and the table name differ, so code looks the table up by the
 * table name string.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
	/// <summary>
	/// Typed DataSet for the H_MEDORDAUDITL_RECORD table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedordRationalAuditDataData : DataSet
	{
		#region H_MEDORDAUDITL_RECORD
		public const string H_MEDORDAUDITL_RECORD_AUDITCONTENT = "AUDITCONTENT";
		public const string H_MEDORDAUDITL_RECORD_AUDITORID = "AUDITORID";
		public const string H_MEDORDAUDITL_RECORD_AUDITSTATE = "AUDITSTATE";
		public const string H_MEDORDAUDITL_RECORD_AUDITTIME = "AUDITTIME";
		public const string H_MEDORDAUDITL_RECORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_MEDORDAUDITL_RECORD_INHOSID = "INHOSID";
		public const string H_MEDORDAUDITL_RECORD_MEDORDTYPE = "MEDORDTYPE";
		public const string H_MEDORDAUDITL_RECORD_PARENTNO = "PARENTNO";
		#endregion

		/// <summary>
		/// Reference to the built table. It is null when the instance was created by
		/// deserialization.
		/// </summary>
		DataTable table = null;

		public MedordRationalAuditDataData()
		{
			BuildDataTables();
		}

		protected MedordRationalAuditDataData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_MEDORDAUDITL_RECORD");
			table.Columns.Add(H_MEDORDAUDITL_RECORD_AUDITCONTENT, typeof(string));
			table.Columns.Add(H_MEDORDAUDITL_RECORD_AUDITORID, typeof(string));
			table.Columns.Add(H_MEDORDAUDITL_RECORD_AUDITSTATE, typeof(string));
			table.Columns.Add(H_MEDORDAUDITL_RECORD_AUDITTIME, typeof(DateTime));
			// CURRENTINHOSMARK and PARENTNO are int columns, so values written to them must
			// convert to Int32; AUDITSTATE and MEDORDTYPE are kept as text.
			table.Columns.Add(H_MEDORDAUDITL_RECORD_CURRENTINHOSMARK, typeof(int));
			table.Columns.Add(H_MEDORDAUDITL_RECORD_INHOSID, typeof(string));
			table.Columns.Add(H_MEDORDAUDITL_RECORD_MEDORDTYPE, typeof(string));
			table.Columns.Add(H_MEDORDAUDITL_RECORD_PARENTNO, typeof(int));
			// No primary key is set, so several audit rows may share the same INHOSID and
			// PARENTNO.
			Tables.Add(table);
		}
	}
}
