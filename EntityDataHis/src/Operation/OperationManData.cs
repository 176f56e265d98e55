/*
 * Defines an empty O_OPERATION_MAN table of eleven columns, ten of text plus OPERATEDTIME as
 * DateTime, built when the public constructor calls BuildDataTables. Deserialized instances skip
 * that call and get their tables from the DataSet base constructor.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Operation
{
	/// <summary>
	/// Typed DataSet for the O_OPERATION_MAN table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OperationManData : DataSet
	{
		#region O_OPERATION_MAN
		public const string O_OPERATION_MAN_OPERATIONNO = "OPERATIONNO";
		public const string O_OPERATION_MAN_INHOSID = "INHOSID";
		public const string O_OPERATION_MAN_OPERATIONNAMEID = "OPERATIONNAMEID";
		public const string O_OPERATION_MAN_RECORDID = "RECORDID";
		public const string O_OPERATION_MAN_CHECKAGEID = "CHECKAGEID";
		public const string O_OPERATION_MAN_CIRCUIT = "CIRCUIT";
		public const string O_OPERATION_MAN_CARRYON = "CARRYON";
		public const string O_OPERATION_MAN_WASHNURSE = "WASHNURSE";
		public const string O_OPERATION_MAN_AUDITINGSIGN = "AUDITINGSIGN";
		public const string O_OPERATION_MAN_BEDID = "BEDID";
		public const string O_OPERATION_MAN_OPERATEDTIME = "OPERATEDTIME";
		#endregion

		/// <summary>
		/// Refers to the single table once it is built, and stays null for an instance made by the
		/// serialization constructor.
		/// </summary>
		DataTable table = null;

		public OperationManData()
		{
			BuildDataTables();
		}

		protected OperationManData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Column ordinals follow the Add order below, so OPERATIONNO is 0, BEDID is 9 and
			// OPERATEDTIME is 10.
			table = new DataTable("O_OPERATION_MAN");
			table.Columns.Add(O_OPERATION_MAN_OPERATIONNO, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_INHOSID, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_OPERATIONNAMEID, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_RECORDID, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_CHECKAGEID, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_CIRCUIT, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_CARRYON, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_WASHNURSE, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_AUDITINGSIGN, typeof(string));
			table.Columns.Add(O_OPERATION_MAN_BEDID, typeof(string));
			// This is the only non-text column. A value set here must be a DateTime or text that
			// parses as one, or the assignment throws.
			table.Columns.Add(O_OPERATION_MAN_OPERATEDTIME, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
