/*
 * Holds one T_ROLEDATAPRIV table of three string columns, ROLEID, PRIVID and PRIVVALUE, in a
 * serializable DataSet. Its layout matches OperDataPrivData, with ROLEID in place of OPERATORID.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_ROLEDATAPRIV table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class RoleDataPrivData : DataSet
	{
		#region T_ROLEDATAPRIV
		public const string T_ROLEDATAPRIV_ROLEID = "ROLEID";
		public const string T_ROLEDATAPRIV_PRIVID = "PRIVID";
		public const string T_ROLEDATAPRIV_PRIVVALUE = "PRIVVALUE";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field. It stays null after deserialization, because
		/// that constructor does not call BuildDataTables.
		/// </summary>
		DataTable table = null;

		public RoleDataPrivData()
		{
			BuildDataTables();
		}

		protected RoleDataPrivData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_ROLEDATAPRIV");
			table.Columns.Add(T_ROLEDATAPRIV_ROLEID, typeof(string));
			table.Columns.Add(T_ROLEDATAPRIV_PRIVID, typeof(string));
			table.Columns.Add(T_ROLEDATAPRIV_PRIVVALUE, typeof(string));
			Tables.Add(table);
		}
	}
}
