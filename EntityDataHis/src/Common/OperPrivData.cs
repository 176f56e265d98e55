/*
 * Describes one T_OPERATOR_PRIVILEGE table of eight columns in a serializable DataSet, used as a
 * container whose column names come from the constants. Six columns are strings, while ISTOOLBAR
 * and BARORDER are int. Rows filled from a reader or by hand must therefore supply values that
 * convert to int, or DBNull, for those two columns.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_OPERATOR_PRIVILEGE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OperPrivData : DataSet
	{
		#region T_OPERATOR_PRIVILEGE
		public const string T_OPERATOR_PRIVILEGE_OPERATORID = "OPERATORID";
		public const string T_OPERATOR_PRIVILEGE_NODEID = "NODEID";
		public const string T_OPERATOR_PRIVILEGE_PRIVID = "PRIVID";
		public const string T_OPERATOR_PRIVILEGE_PARENTNODE = "PARENTNODE";
		public const string T_OPERATOR_PRIVILEGE_ISENDNODE = "ISENDNODE";
		public const string T_OPERATOR_PRIVILEGE_ISTOOLBAR = "ISTOOLBAR";
		public const string T_OPERATOR_PRIVILEGE_BARCAPTION = "BARCAPTION";
		public const string T_OPERATOR_PRIVILEGE_BARORDER = "BARORDER";
		#endregion

		DataTable table = null;

		public OperPrivData()
		{
			BuildDataTables();
		}

		protected OperPrivData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_OPERATOR_PRIVILEGE");
			table.Columns.Add(T_OPERATOR_PRIVILEGE_OPERATORID, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_NODEID, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_PRIVID, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_PARENTNODE, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_ISENDNODE, typeof(string));
			// Because this column is typed int, a value such as "yes" that cannot be converted
			// raises an exception when it is assigned to a row, while "1" is converted to 1.
			table.Columns.Add(T_OPERATOR_PRIVILEGE_ISTOOLBAR, typeof(int));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_BARCAPTION, typeof(string));
			table.Columns.Add(T_OPERATOR_PRIVILEGE_BARORDER, typeof(int));
			Tables.Add(table);
		}
	}
}
