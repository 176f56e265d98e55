/*
 * Builds an in-memory schema for the E_KNOWLEDGECODE table. The public constructor creates one
 * DataTable with ten string columns, named by the constants, and adds it to the DataSet. The
 * deserialization constructor skips that step and takes its tables from the stream.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the E_KNOWLEDGECODE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class EKnowledgeCodeData : DataSet
	{
		#region E_KNOWLEDGECODE
		public const string E_KNOWLEDGECODE_CODENO = "CODENO";
		public const string E_KNOWLEDGECODE_CUSTOMNO = "CUSTOMNO";
		public const string E_KNOWLEDGECODE_FILENAME = "FILENAME";
		public const string E_KNOWLEDGECODE_KEYCONTENT = "KEYCONTENT";
		public const string E_KNOWLEDGECODE_KEYSTRING = "KEYSTRING";
		public const string E_KNOWLEDGECODE_KEYTYPE = "KEYTYPE";
		public const string E_KNOWLEDGECODE_OFFICEID = "OFFICEID";
		public const string E_KNOWLEDGECODE_OWNERID = "OWNERID";
		public const string E_KNOWLEDGECODE_OWNERTYPE = "OWNERTYPE";
		public const string E_KNOWLEDGECODE_SPELLNO = "SPELLNO";
		#endregion

		/// <summary>
		/// Only BuildDataTables sets this field, so it stays null in an instance made by the
		/// deserialization constructor; reach the table through Tables there.
		/// </summary>
		DataTable table = null;

		public EKnowledgeCodeData()
		{
			BuildDataTables();
		}

		protected EKnowledgeCodeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// No primary key is set, so duplicate rows are accepted and Rows.Find throws
			// MissingPrimaryKeyException.
			table = new DataTable("E_KNOWLEDGECODE");
			table.Columns.Add(E_KNOWLEDGECODE_CODENO, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_CUSTOMNO, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_FILENAME, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_KEYCONTENT, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_KEYSTRING, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_KEYTYPE, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_OFFICEID, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_OWNERID, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_OWNERTYPE, typeof(string));
			table.Columns.Add(E_KNOWLEDGECODE_SPELLNO, typeof(string));
			Tables.Add(table);
		}
	}
}
