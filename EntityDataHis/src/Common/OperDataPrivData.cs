/*
 * Wraps a T_OPERDATAPRIV table of three string columns in a serializable DataSet. The public
 * constructor builds the table and registers it, while the deserializing constructor relies on the
 * base class to restore it from the serialized data.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_OPERDATAPRIV table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OperDataPrivData : DataSet
	{
		#region T_OPERDATAPRIV
		public const string T_OPERDATAPRIV_PRIVID = "PRIVID";
		public const string T_OPERDATAPRIV_OPERATORID = "OPERATORID";
		public const string T_OPERDATAPRIV_PRIVVALUE = "PRIVVALUE";
		#endregion

		DataTable table = null;

		public OperDataPrivData()
		{
			BuildDataTables();
		}

		protected OperDataPrivData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_OPERDATAPRIV");
			table.Columns.Add(T_OPERDATAPRIV_PRIVID, typeof(string));
			table.Columns.Add(T_OPERDATAPRIV_OPERATORID, typeof(string));
			table.Columns.Add(T_OPERDATAPRIV_PRIVVALUE, typeof(string));
			// Adding the table to Tables is what makes it reachable by name. Without this line the
			// columns above would exist only in the private field.
			Tables.Add(table);
		}
	}
}
